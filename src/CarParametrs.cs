/*
 * Per-car values: a saved-id copy, filled by CarsContainer, and a default wheel size.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class CarParametrs : MonoBehaviour
{
    public int id_prefsCopy;

    public int default_wheel_size = 4;
}
