/*
 * An empty component whose Start and Update hooks do nothing.
 */
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using Supercyan.FreeSample;
using UnityEngine;

[System.Serializable]
public class CatchPoint : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }
}
