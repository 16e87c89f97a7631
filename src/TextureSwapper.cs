/*
 * Replaces the renderer's main texture with the Resources asset at the given path.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class TextureSwapper : MonoBehaviour
{
    public virtual void ChangeTexture(string name)
    {
        renderer.material.mainTexture = (Texture)Resources.Load(name);
    }
}
