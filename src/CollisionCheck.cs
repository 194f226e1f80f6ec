using UnityEngine;

/// <summary>
/// On the tanker; MilkCustomer enables it once the tank is full.
/// </summary>
public class CollisionCheck : MonoBehaviour
{
}
