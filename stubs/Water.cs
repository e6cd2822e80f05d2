// Stand-ins for the water renderer effects that the level's water tiles drive: the planar
// reflection and the water surface. They render nothing; each records, as an event, the tile and
// the camera it was handed.
using UnityEngine;

/// <summary>
/// A water effect that a WaterTile hands each camera rendering it.
/// </summary>
public class WaterEffect : MonoBehaviour
{
    public void WaterTileBeingRendered(Transform tr, Camera currentCam)
    {
        Driver.Event("water effect " + GetType().Name + " of " + gameObject.name + ": " + tr.gameObject.name + " for " + currentCam.gameObject.name);
    }
}

public class PlanarReflection : WaterEffect { }

public class WaterBase : WaterEffect { }
