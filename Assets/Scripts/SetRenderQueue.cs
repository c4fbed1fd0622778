using UnityEngine;

//Renders the object using the specified Render Queue, typically for transparency
[RequireComponent(typeof(Renderer))]
// ReSharper disable once CheckNamespace
[AddComponentMenu("Effects/SetRenderQueue")]
public class SetRenderQueue : MonoBehaviour
{
    public int[] queues;
    public int queue = 1;
	
    // ReSharper disable once UnusedMember.Local
    protected void Start() 
	{
        // With a null queues array, nothing is applied, not even queue.
        if (!renderer || !renderer.sharedMaterial || queues == null) return;                                                       
        
		// This changes the shared material, so every renderer using it is affected.
		renderer.sharedMaterial.renderQueue = queue;
        // Per-index values override queue, up to the shorter of the two arrays.
        for (var i = 0; i < queues.Length && i < renderer.sharedMaterials.Length; i++)
        {
            renderer.sharedMaterials[i].renderQueue = queues[i];
        } 
    } 
}
