/*
 * City building whose own Start is empty; everything else is inherited.
 */
using UnityEngine;

public class Portal : CityBuilding
{
    void Start()
    {

    }
}
