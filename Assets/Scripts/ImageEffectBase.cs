/*
 * Base for camera image effects: Start turns the component off when image effects or the shader
 * are unsupported, and subclasses draw through a material built from the shader on first use.
 */
using UnityEngine;

[AddComponentMenu ("")]
[RequireComponent (typeof(Camera))]
public class ImageEffectBase : MonoBehaviour {
	public Shader  shader;
	
	protected virtual void Start () {
		if(!SystemInfo.supportsImageEffects)
		{
			enabled = false;
			return;
		}
	    
		if(!shader || !shader.isSupported)
			enabled = false;
	}

	Material m_Material;
	protected Material material {
		get {
			if (m_Material == null) {
				m_Material = new Material (shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}

	protected virtual void OnDisable() {
		// After the material is destroyed it compares equal to null, so the next access builds a
		// fresh one.
		if (m_Material) {
			DestroyImmediate (m_Material);
		}
	}
}
