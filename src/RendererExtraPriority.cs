/*
 * On Start, sets the renderer material's render queue to 8001 plus extra_queeue.
 */
using UnityEngine;

public class RendererExtraPriority : MonoBehaviour
{
	public int extra_queeue;

	private void Start()
	{
		base.renderer.material.renderQueue = 8001 + this.extra_queeue;
	}

	private void Update()
	{
	}
}
