/*
 * Both helpers edit the "_MainColor" property of the object's renderer material; Darker scales all
 * four channels, alpha included, so 0.5 halves each.
 */
using UnityEngine;

namespace Stuff
{
	public class MaterialUtilities
	{
		public static void Darker(GameObject obj, float value)
		{
			var color = obj.renderer.material.GetColor("_MainColor");
			obj.renderer.material.SetColor("_MainColor", (color * value));
		}

		public static void MainColor(GameObject obj, Color color)
		{
			obj.renderer.material.SetColor("_MainColor", color);
		}
	}
}
