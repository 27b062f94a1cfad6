/*
 * An empty MonoBehaviour; its Start and Update methods do nothing.
 */
using UnityEngine;

public class csQeustClearCheat : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
