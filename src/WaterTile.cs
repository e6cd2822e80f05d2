/*
 * Forwards each rendering of a water tile to the reflection and water components that sit on its
 * parent, or on itself when it has no parent. It also runs in edit mode.
 */
using UnityEngine;


[ExecuteInEditMode]
public class WaterTile : MonoBehaviour
{
    public PlanarReflection reflection;
    public WaterBase waterBase;

    public void Start ()
	{
		AcquireComponents();
	}

	void AcquireComponents()
	{
        // Only fields still unassigned are looked up, so references set in the Inspector are kept.
        if (!reflection)
        {
            if (transform.parent)
            {
                reflection = transform.parent.GetComponent<PlanarReflection>();
            }
            else
            {
                reflection = transform.GetComponent<PlanarReflection>();
            }
        }
        if (!waterBase)
        {
            if (transform.parent)
            {
                waterBase = transform.parent.GetComponent<WaterBase>();
            }
            else
            {
                waterBase = transform.GetComponent<WaterBase>();
            }
        }
	}

	public void OnWillRenderObject()
	{
        // Each component that was found is handed this tile and the camera that is about to render
        // it.
        if (reflection)
            reflection.WaterTileBeingRendered (transform, Camera.current);
        if (waterBase)
            waterBase.WaterTileBeingRendered (transform, Camera.current);
	}
}
