/*
 * Each frame sizes this particle emitter from the root player's water splash speed, with the
 * maximum size 30% above the minimum.
 */
using UnityEngine;

[System.Serializable]
public class WaterSplashSizer : MonoBehaviour
{
	
	private ThirdPersonController player;
	private ParticleEmitter emit;
	
	public virtual void Start()
	{
		player = (transform.root.GetComponent(typeof(ThirdPersonController))) as ThirdPersonController;
		emit = GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
	}
	
	public virtual void Update()
	{
		emit.minSize = player.water_splash_speed;
		emit.maxSize = player.water_splash_speed + player.water_splash_speed *0.3f;
	}
}
