using UnityEngine;

/// <summary>
/// Declares an empty OnClick handler, so clicking this object does nothing here.
/// </summary>
public class WeiBo : MonoBehaviour
{
    void OnClick()
    {
    }
}
