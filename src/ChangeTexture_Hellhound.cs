/*
 * On start, picks one of ten textures, Hellhound/zd_0 through zd_9, since the integer Range
 * excludes 10, and loads it from Resources as the main texture.
 */
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class ChangeTexture_Hellhound : MonoBehaviour
{
    public virtual void Start()
    {
        string filename = RuntimeServices.op_Addition("Hellhound/zd_", Random.Range(0, 10));

        this.ChangeTexture(filename);
    }

    public virtual void ChangeTexture(string name)
    {
        renderer.material.mainTexture = (Texture)Resources.Load(name);
    }
}
