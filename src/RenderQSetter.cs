/*
 * Gives this object's material the render queue renderQ once, on Awake, if a renderer exists.
 */
using UnityEngine;

public class RenderQSetter : MonoBehaviour
{
	public int renderQ;
	
	void Awake()
	{
        if(renderer != null)
		    renderer.material.renderQueue = renderQ;
	}
}
