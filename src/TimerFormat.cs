using UnityEngine;


/// <summary>
/// Text helpers for the level HUD: the countdown as minutes and seconds, and font sizes scaled
/// from the 800-wide layout to the screen.
/// </summary>
public static class TimerFormat
{
    /// <summary>
    /// Formats whole seconds as "mm:ss". For example, 158 gives "02:38".
    /// </summary>
    public static string FormatTime(int seconds)
    {
        return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
    }

    /// <summary>
    /// Maps a font size on the 800-unit layout width to pixels, as gui_script.GetWidth does. For
    /// example, 22 on a 1600-wide screen gives 44.
    /// </summary>
    public static int getFontSize(int size)
    {
        float percent = (size * 100f / 800);
        return (int)((Screen.width * percent) / 100);
    }
}
