/*
 * Singleton component whose only state is a public showDebug flag.
 */
using UnityEngine;

public class ChartboostController : SingletonBehaviour<ChartboostController>
{
	public bool showDebug;
}
