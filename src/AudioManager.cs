using UnityEngine;

public class AudioManager : MonoBehaviour 
{

	private AudioSource m_AudioMgr;
	public AudioClip[] m_PlayClip = new AudioClip[2];
	
	private int m_PlayIndexRecord = -1;

	private static AudioManager instance = null;
    public static AudioManager Instance
    {
        get
		{
            return instance;
        }
    }
	
	void Awake () {
		// Only one instance survives scene loads; a later copy destroys its own object, so the
		// first keeps playing.
		if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
		else {
			instance = this;
		}
		DontDestroyOnLoad(this.gameObject);
	}
	
	// Use this for initialization
	void Start () {
		//Get the AudioSource component
		if (m_AudioMgr == null) {
			m_AudioMgr = GetComponent<AudioSource>();
		}
		
		// Get an int 'BGM' if arent there return 0;
		m_PlayIndexRecord = PlayerPrefs.GetInt("BGM",0);
		// A stored -1 means music off; any value other than 0 or 1 also plays nothing.
		if (m_PlayIndexRecord == 0 || m_PlayIndexRecord == 1) {
			PlayBG(m_PlayIndexRecord);
		}
		// Setup loads only after playback starts; this object persists across the load.
		Application.LoadLevel("Setup");
	}
	
	public void PlayBG(int playIndex) {
		if(m_AudioMgr.isPlaying)
		{
			// If the requested track is already playing it is left alone, so it does not restart.
			if (playIndex != m_PlayIndexRecord) {
				m_AudioMgr.Stop ();
				m_AudioMgr.clip = m_PlayClip [playIndex];
				m_AudioMgr.Play ();
				m_PlayIndexRecord = playIndex;
				// Write the int 'BGM' to disk
				PlayerPrefs.SetInt ("BGM", m_PlayIndexRecord);
			}
			return;
		}
		else
		{
			m_AudioMgr.clip = m_PlayClip[playIndex];
			m_AudioMgr.Play ();
			m_PlayIndexRecord = playIndex;
			// Write the int 'BGM' to disk
			PlayerPrefs.SetInt ("BGM", m_PlayIndexRecord);
		}
	}
	
	public void StopBG()
	{
		if(m_AudioMgr.isPlaying)
		{
			m_AudioMgr.Stop ();
			m_PlayIndexRecord = -1;
			// Write the int 'BGM' to disk
			PlayerPrefs.SetInt ("BGM", m_PlayIndexRecord);
		}
	}
}
