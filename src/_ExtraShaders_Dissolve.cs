/*
 * Raises the material's _SliceAmount without bound, by m_fDestruktionSpeed per second from when
 * the object starts, driving the dissolve shader.
 */
using UnityEngine;

[System.Serializable]
public class _ExtraShaders_Dissolve : MonoBehaviour
{
	
	public	float		m_fDestruktionSpeed = 0.3f;

	
	public	Material	m_Mat;
	public	float		m_fTime;					// 강도
	
	
	public virtual void Start () 
	{   
		m_Mat = renderer.material;
	}
	
	public virtual void Update () 
	{
		
		m_fTime += Time.deltaTime * m_fDestruktionSpeed;
		
		m_Mat.SetFloat("_SliceAmount", m_fTime);

	}
}
