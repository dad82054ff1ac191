using UnityEngine;

/// <summary>
/// Declares an empty OnClick handler, so clicking this object does nothing here.
/// </summary>
public class WeiXin : MonoBehaviour
{
    void OnClick()
    {
    }
}
