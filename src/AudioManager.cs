/*
 * Plays sound effects, chosen by name or by enum value, over a pool of AudioSources. Source 0 is
 * kept for the count sound, which StartCounting, StopCounting and IsCounting drive. PlaySound puts
 * each other effect on the first idle source from index 1 up. A clip is found by casting its
 * AudioClipListInfo value to an index into m_AudioClip. The string overload maps a name to that
 * enum through SOUND_FILELIST, which Awake builds.
 */
using UnityEngine;

/// <summary>
/// Pairs a sound's enum value with the name that PlaySound(string) compares against.
/// </summary>
public class srFileList
{
	public AudioClipListInfo Type;
	public string Name;

	public srFileList(AudioClipListInfo vType, string vName)
	{
		Type = vType;
		Name = vName;
	}
}

public class AudioManager : MonoBehaviour {

	public static AudioManager Instance;

	public AudioSource[] m_AudioSource;
	public AudioClip[] m_AudioClip;

	public srFileList[] SOUND_FILELIST;

	// Use this for initialization
	void Start () {
	
	}

	void Awake ()
	{
		Instance = this;

		// The list must end with SOUND_NONE, because PlaySound(string) scans until that entry and
		// has no other bound. Each name equals its enum member's name, so callers can pass the
		// member name as a string.
		SOUND_FILELIST = new srFileList[]
		{
			new srFileList(AudioClipListInfo.SOUND_ENTER, "SOUND_ENTER"),	
			new srFileList(AudioClipListInfo.SOUND_LEAVE, "SOUND_LEAVE"),
			new srFileList(AudioClipListInfo.SOUND_LEAVE_RESERVE, "SOUND_LEAVE_RESERVE"),	
			new srFileList(AudioClipListInfo.SOUND_CLICK, "SOUND_CLICK"),
			new srFileList(AudioClipListInfo.SOUND_COIN, "SOUND_COIN"),	
			new srFileList(AudioClipListInfo.SOUND_COIN2, "SOUND_COIN2"),		
			new srFileList(AudioClipListInfo.SOUND_COUNT, "SOUND_COUNT"),	
			new srFileList(AudioClipListInfo.SOUND_DEAL, "SOUND_DEAL"),	
			new srFileList(AudioClipListInfo.SOUND_DEALTHROW, "SOUND_DEALTHROW"),	
			new srFileList(AudioClipListInfo.SOUND_DISCONNECT, "SOUND_DISCONNECT"),							
			new srFileList(AudioClipListInfo.SOUND_CARDCLICK, "SOUND_CARDCLICK"),					
			new srFileList(AudioClipListInfo.SOUND_JACKPOT, "SOUND_JACKPOT"),					
			new srFileList(AudioClipListInfo.SOUND_MYTURN, "SOUND_MYTURN"),
			new srFileList(AudioClipListInfo.SOUND_START, "SOUND_START"),						
			new srFileList(AudioClipListInfo.SOUND_WIN, "SOUND_WIN"),						
			new srFileList(AudioClipListInfo.SOUND_MAN_CALL, "SOUND_MAN_CALL"),							
			new srFileList(AudioClipListInfo.SOUND_MAN_CHECK, "SOUND_MAN_CHECK"),							
			new srFileList(AudioClipListInfo.SOUND_MAN_CHIP, "SOUND_MAN_CHIP"),							
			new srFileList(AudioClipListInfo.SOUND_MAN_DIE, "SOUND_MAN_DIE"),							
			new srFileList(AudioClipListInfo.SOUND_MAN_DOUBLE, "SOUND_MAN_DOUBLE"),							
			new srFileList(AudioClipListInfo.SOUND_MAN_RAISE, "SOUND_MAN_RAISE"),							
			new srFileList(AudioClipListInfo.SOUND_MAN_HALF, "SOUND_MAN_HALF"),							
			new srFileList(AudioClipListInfo.SOUND_MAN_QUARTER, "SOUND_MAN_QUARTER"),							
			new srFileList(AudioClipListInfo.SOUND_WOMAN_CALL, "SOUND_WOMAN_CALL"),							
			new srFileList(AudioClipListInfo.SOUND_WOMAN_CHECK, "SOUND_WOMAN_CHECK"),							
			new srFileList(AudioClipListInfo.SOUND_WOMAN_CHIP, "SOUND_WOMAN_CHIP"),							
			new srFileList(AudioClipListInfo.SOUND_WOMAN_DIE, "SOUND_WOMAN_DIE"),							
			new srFileList(AudioClipListInfo.SOUND_WOMAN_DOUBLE, "SOUND_WOMAN_DOUBLE"),							
			new srFileList(AudioClipListInfo.SOUND_WOMAN_RAISE, "SOUND_WOMAN_RAISE"),							
			new srFileList(AudioClipListInfo.SOUND_WOMAN_HALF, "SOUND_WOMAN_HALF"),							
			new srFileList(AudioClipListInfo.SOUND_WOMAN_QUARTER, "SOUND_WOMAN_QUARTER"),							
			new srFileList(AudioClipListInfo.SOUND_0, "SOUND_0"),							
			new srFileList(AudioClipListInfo.SOUND_1, "SOUND_1"),							
			new srFileList(AudioClipListInfo.SOUND_2, "SOUND_2"),							
			new srFileList(AudioClipListInfo.SOUND_3, "SOUND_3"),							
			new srFileList(AudioClipListInfo.SOUND_4, "SOUND_4"),							
			new srFileList(AudioClipListInfo.SOUND_MORNING, "SOUND_MORNING"),							
			new srFileList(AudioClipListInfo.SOUND_LUNCH, "SOUND_LUNCH"),							
			new srFileList(AudioClipListInfo.SOUND_EVENING, "SOUND_EVENING"),							
			new srFileList(AudioClipListInfo.SOUND_EXIT, "SOUND_EXIT"),							
			new srFileList(AudioClipListInfo.SOUND_MAN_3QUARTER, "SOUND_MAN_3QUARTER"),							
			new srFileList(AudioClipListInfo.SOUND_PREEVENT, "SOUND_PREEVENT"),							
			new srFileList(AudioClipListInfo.SOUND_SUDEVENT, "SOUND_SUDEVENT"),							
			new srFileList(AudioClipListInfo.SOUND_MOUSEOVER, "SOUND_MOUSEOVER"),					
			new srFileList(AudioClipListInfo.SOUND_MOUSECLICK, "SOUND_MOUSECLICK"),					
			new srFileList(AudioClipListInfo.SOUND_CARD_MADE, "SOUND_CARD_MADE"),					
			new srFileList(AudioClipListInfo.SOUND_NONE, "SOUND_NONE")
		};
	}

	// Update is called once per frame
	void Update () {
	
	}

	// Find Free Audio Source
	int FindFreeSource()
	{
		// This default is used when every source from 1 up is busy. The sound then goes to source
		// 0 and replaces any count sound playing there.
		int iRet = 0;

		// Find Free Source
		for (int i=1; i<m_AudioSource.Length; i++)
		{
			if (!m_AudioSource[i].isPlaying)
			{
				iRet = i;
				break;
			}
		}

		return iRet;
	}

	public void PlaySound( AudioClipListInfo audioInfo )
	{
		// Relies on m_AudioClip being ordered like the enum; for example, SOUND_COUNT's numeric
		// value selects its clip.
		int iIndex = (int)(audioInfo);
		int soundIndex = FindFreeSource();

		// SOUND_NONE plays nothing. It stops the source that FindFreeSource picked, which is idle
		// unless every other source was busy.
		if (audioInfo == AudioClipListInfo.SOUND_NONE)
		{
			m_AudioSource[soundIndex].Stop();
		}
		else
		{
			m_AudioSource[soundIndex].clip = m_AudioClip[iIndex];
			m_AudioSource[soundIndex].Play();
		}
	}


	/// <summary>
	/// Returns the matched list position, or -1 when the scan reaches the SOUND_NONE entry first.
	/// Passing "SOUND_NONE" itself therefore returns -1 and plays nothing.
	/// </summary>
	public int PlaySound(string stName)
	{
		int ret = 0;
		for(int i = 0; ; i++)
		{
			if(SOUND_FILELIST[i].Type == AudioClipListInfo.SOUND_NONE)
			{
				ret = -1;
				break;
			}

			if(stName == SOUND_FILELIST[i].Name)
			{
				PlaySound(SOUND_FILELIST[i].Type);
				ret = i;
				break;
			}
		}

		return ret;
	}

	/// <summary>
	/// True while source 0 is playing. That is normally the count sound, but it can be an overflow
	/// effect when the pool was full.
	/// </summary>
	public bool IsCounting()
	{
		return m_AudioSource[0].isPlaying;
	}

	public void StopCounting()
	{
		if(m_AudioSource[0].isPlaying)
		{
			m_AudioSource[0].Stop();
		}
	}

	/// <summary>
	/// Restarts the count sound from the beginning, even if it is already playing.
	/// </summary>
	public void StartCounting()
	{
		if(m_AudioSource[0].isPlaying)
		{
			m_AudioSource[0].Stop();
		}
		
		m_AudioSource[0].clip = m_AudioClip[(int)(AudioClipListInfo.SOUND_COUNT)];
		m_AudioSource[0].Play();
	}	
}
