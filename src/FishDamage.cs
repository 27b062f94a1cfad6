using UnityEngine;

/// <summary>
/// Component type of Fish_Preview's private field; no member of it is used.
/// </summary>
public class FishDamage : MonoBehaviour
{
}
