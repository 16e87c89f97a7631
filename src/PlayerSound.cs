using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class PlayerSound : MonoBehaviour {
	
	public AudioClip[] audio_clip;	//소리
	public float audio_volume = 1;	//소리의 크기
	public float audio_pitch = 1;	//피치
	
	// Use this for initialization
	public virtual void Start () {
	
	}
	
	/// <summary>
	/// iphone에 에러가 있다..iphone에서는 소리를 인식 못함.
	/// 효과음 출력 함수
	/// </summary>
	/// <param name='num'>
	/// 번호
	/// </param>
	/// <param name='loop'>
	/// 무한 반복
	/// </param>
	/// <param name='panLevel'>
	/// one for 3D and zero for 2D
	/// </param>
	public virtual void SetAudioPlay2(int num, bool loop, int panLevel)
	{
		//효과음 설정
		audio.pitch = audio_pitch;
		audio.volume = audio_volume;
		audio.panLevel = panLevel;
		
		//출력
		if(audio_clip.Length >= num + 1)
			AudioPlay(audio_clip[num], loop);
	}
	
	//내 캐릭터 소리 출력
	public virtual void SetAudioPlay(int num, bool loop)
	{
		audio.pitch = audio_pitch;	//피치
		audio.volume = 1f;	//강도, iphone에 에러가 있다..iphone에서는 소리를 인식 못함.
		audio.panLevel = 0;	//one for 3D and zero for 2D
		
		//출력
		if(audio_clip.Length >= num + 1)
			AudioPlay(audio_clip[num], loop);
	}
	
	//소리 출력
	public virtual void AudioPlay(AudioClip clip, bool loop)
	{
		if(!audio.enabled)
			return;
			
		audio.clip = clip;
		audio.loop = loop;
		audio.Play();
	}
	
	//정지
	public virtual void AudioStop()
	{
		audio.Stop();
	}
	
	//반복문까지 조절 가능 숏냐 숏이 아니냐도 조절 가능
	//버그 : 반복 효과음이 사라지지 않으면, 계속 AudioPlay함수를 실행하여, 반복을 풀어도, 풀리지 않는 버그가 발생
	//해결 : play를 stop 시킨후 반복을 푸는 action을 취해야 한다
	public virtual void Check_AudioPlay(int num, bool loop, bool flag)
	{
		//현재 상태와 재생시킬 사운드가 다르면 
		if(audio.clip == null || audio.clip.name != audio_clip[num].name)
			SetAudioPlay(num, loop);
		else	//틀리지 않으면
		{
			//flag 1이면 계속 출력... 그런데? 왜 함수를 통과하지? Check_AudioPlay 함수는 상컷 내부에서만 사용하므로 모듈화를 유지하면서, 예외 사항을 색출하기 위함
			//flag 0이면		
			if(!flag)
			{
				audio.Stop();
				
			//그런데 위 사운드가 발생하지 못하는 경우가 존재하기 때문에
			//강제로 사운드를 다시 플레이함
			
		    }else if(audio.isPlaying == false){
		    	
		    	//그런데 어떤 이유로 소리가 사라졌을 경우 다시 출력을 강제로 실행한다	
				SetAudioPlay(num, loop);
		    }
		}	
	}	
}
