/*
 * Keeps zoom settings and a flag: StartZoom sets the flag once and sets smooth to 1, EndZoom
 * clears it and sets smooth to 3, and Update does nothing.
 */
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class CameraZoom : MonoBehaviour
{
    public int zoom = 20; //放大值
    public int normal = 60; //原來的值
    public float smooth = 5; //速度
    private bool isZoomed = false;

    public virtual void Update()
    {
    }

    public virtual void StartZoom()
    {
        if (isZoomed)
            return;

        isZoomed = true;
        smooth = 1f;
    }

    public virtual void EndZoom()
    {
        isZoomed = false;
        smooth = 3f;
    }
}
