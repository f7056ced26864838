/*
 * Empty scene singleton, reached through the inherited static Instance.
 */
using UnityEngine;

public class UpsightController : SingletonBehaviour<UpsightController> 
{

}
