/*
 * Switches every child renderer between a transparent shader with lowered alpha and the shader and
 * color it had at Awake.
 */
using UnityEngine;

// 몬스터를 투명하게 하거나(1) 원래의 셰이더로 되돌린다(0).
[System.Serializable]
public class Change_Shader : MonoBehaviour
{
	public Shader transparent_Shader;
	public float transparent_Alpha = 0.2f;
	
	private Renderer[] renderers;
	private Shader[] original_Shader;
	private Color[] original_Color;
	
	public void Awake()
	{
		renderers = GetComponentsInChildren<Renderer>();
		original_Shader = new Shader[renderers.Length];
		original_Color = new Color[renderers.Length];
		
		for(int i = 0; i < renderers.Length; i++)
		{
			original_Shader[i] = renderers[i].material.shader;
			original_Color[i] = renderers[i].material.color;
		}
		
		// Falls back to the built-in Transparent/Diffuse shader when none is assigned.
		if(transparent_Shader == null) transparent_Shader = Shader.Find("Transparent/Diffuse");
	}
	
	public void Set_Shader(int _type)
	{
		for(int i = 0; i < renderers.Length; i++)
		{
			if(renderers[i] == null) continue;
			
			// Each call starts from the color saved in Awake, so repeated calls never compound
			// alpha. Any _type other than 1 restores the original shader and full color.
			Color color = original_Color[i];
			if(_type == 1)
			{
				color.a = transparent_Alpha;
				renderers[i].material.shader = transparent_Shader;
			}
			else renderers[i].material.shader = original_Shader[i];
			
			renderers[i].material.color = color;
		}
	}
}
