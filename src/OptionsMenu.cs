/*
 * Options screen that mirrors stored settings into its labels and sliders on Open and writes each
 * change back through ControlScript, SoundManager or PlayerPrefs. Toggle handlers flip the stored
 * value, refresh the matching label, send an analytics hit and save PlayerPrefs. The FAQ view
 * shares the panel with the options view, and the two are swapped by playing both tweens together,
 * forward or in reverse.
 */
using UnityEngine;

public class OptionsMenu : MonoBehaviour {
	[SerializeField]
	private UITweener FaqTween;
	[SerializeField]
	private UIWidget FaqWidget;
	[SerializeField]
	private UITweener OptionsTween;
	[SerializeField]
	private UIWidget OptionsWidget;
	[SerializeField]
	private UILabel GraphicsLabel;
	[SerializeField]
	private UILabel ParticlesLabel;
	[SerializeField]
	private UILabel SoundLabel;
	[SerializeField]
	private UISlider MusicSlider;
	[SerializeField]
	private UISlider EffectSlider;
	[SerializeField]
	private UILabel PushLabel;
	[SerializeField]
	private UILabel FaqLabel;
	[SerializeField]
	private UIInput NameLabel;
	[SerializeField]
	private UITweener Invalid;
	[SerializeField]
	private UILabel InvalidLable;

	/// <summary>
	/// Tweens are rewound and alphas forced, so the panel always reopens on the options view,
	/// whatever state it was closed in.
	/// </summary>
	public void Open()
	{
		gameObject.SetActive(true);
		OptionsTween.ResetToBeginning();
		FaqTween.ResetToBeginning();
		OptionsWidget.alpha = 1f;
		FaqWidget.alpha = 0f;
		FaqLabel.text = "FAQ/HELP";
		UpdateGraphcsButton(ControlScript.graphicsLevel);
		// The volume is truncated to an int, so only a volume of 1 or more reads On; 0.5 becomes 0
		// and shows Off.
		UpdateSoundButton((int)AudioListener.volume);
		MusicSlider.value = SoundManager.Instance.musicSource.volume;
		EffectSlider.value = SoundManager.Instance.SoundEffectLevel;
		UpdateNoteButton(PlayerPrefs.GetString("Notifications") == "Enabled");
		// A missing Particles key defaults to 1, meaning on; any nonzero stored value counts as
		// on.
		UpdateParticlesButton(System.Convert.ToBoolean(PlayerPrefs.GetInt("Particles", 1)));
		NameLabel.value = SaveGameHandler.instance.GetPlayerName();
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Chooses the direction from the options alpha. When the alpha is neither exactly 0 nor
	/// exactly 1, the click is ignored.
	/// </summary>
	public void ToggleFaq()
	{
		if (OptionsWidget.alpha == 0f)
		{
			OpenOptions();
		}
		else if (OptionsWidget.alpha == 1f)
		{
			OpenFaq();
		}
	}

	public void OpenFaq()
	{
		OptionsTween.PlayForward();
		FaqTween.PlayForward();
		FaqLabel.text = "BACK";
	}

	public void OpenOptions()
	{
		OptionsTween.PlayReverse();
		FaqTween.PlayReverse();
		FaqLabel.text = "FAQ/HELP";
	}

	public void ChangeGraphcs()
	{
		UpdateGraphcsButton(ControlScript.Instance.GraphicsToggle());
		PlayerPrefs.Save();
		MainUIControler.Instance.SendAnaliticsHit("Options", "Change Graphcs", GraphicsLabel.text,-1);
	}

	/// <summary>
	/// 0 shows Low, 1 shows Good, and every other level shows High.
	/// </summary>
	private void UpdateGraphcsButton(int level)
	{
		if (level == 0)
		{
			GraphicsLabel.text = "Graphics Quality: Low";
		}
		else if (level == 1)
		{
			GraphicsLabel.text = "Graphics Quality: Good";
		}
		else
		{
			GraphicsLabel.text = "Graphics Quality: High";
		}
	}

	public void SoundToggle()
	{
		UpdateSoundButton(ControlScript.Instance.SoundToggle());
		MainUIControler.Instance.SendAnaliticsHit("Options", "Changed Sound", SoundLabel.text, -1);
		PlayerPrefs.Save();
	}

	public void UpdateMusic()
	{
		SoundManager.Instance.SetMusicLevel(MusicSlider.value, true);
	}

	public void UpdateEffect()
	{
		SoundManager.Instance.SetEffectLevel(EffectSlider.value, true);
	}

	private void UpdateSoundButton(int level)
	{
		if (level == 0)
		{
			SoundLabel.text = "Sound Effects:\nOff";
		}
		else
		{
			SoundLabel.text = "Sound Effects:\nOn";
		}
	}

	public void NoteToggle()
	{
		// Any value other than "Enabled", including an unset key, counts as disabled, so the first
		// toggle enables notifications. The choice is also sent as a OneSignal tag.
		if (PlayerPrefs.GetString("Notifications") == "Enabled")
		{
			PlayerPrefs.SetString("Notifications", "Disabled");
			OneSignal.SendTag("Notifications", "Disabled");
			UpdateNoteButton(false);
			MainUIControler.Instance.SendAnaliticsHit("Options", "Notifications Toggle", "Disabled", -1);
		}
		else
		{
			PlayerPrefs.SetString("Notifications", "Enabled");
			OneSignal.SendTag("Notifications", "Enabled");
			UpdateNoteButton();
			MainUIControler.Instance.SendAnaliticsHit("Options", "Notifications Toggle", "Re enabled", -1);
		}
		PlayerPrefs.Save();
	}

	private void UpdateNoteButton(bool active = true)
	{
		if (active)
		{
			PushLabel.text = "Push Notifications:\nOn";
		}
		else
		{
			PushLabel.text = "Push Notifications:\nOff";
		}
	}

	public void ParticlesToggle()
	{
		bool particles = System.Convert.ToBoolean(PlayerPrefs.GetInt("Particles", 1));
		if (particles)
		{
			PlayerPrefs.SetInt("Particles", 0);
			MainUIControler.Instance.SendAnaliticsHit("Options", "Particles", "Disabled", -1);
		}
		else
		{
			PlayerPrefs.SetInt("Particles", 1);
			MainUIControler.Instance.SendAnaliticsHit("Options", "Particles", "Enabled", -1);
		}
		// Uses the value read before the write, negated, which matches what was just stored.
		UpdateParticlesButton(!particles);
		PlayerPrefs.Save();
	}

	private void UpdateParticlesButton(bool value)
	{
		if (value)
		{
			ParticlesLabel.text = "Particles:\nOn";
		}
		else
		{
			ParticlesLabel.text = "Particles:\nOff";
		}
	}

	public void SaveName()
	{
		// The filtered name is applied to Photon, the save data and the menu whether or not it
		// changed. A change means the input held banned words, and the filtered name replaces it
		// in the field.
		string saveame = BannedWords.checkSwearing(NameLabel.value);
		PhotonNetwork.playerName = saveame;
		if (NameLabel.value != saveame)
		{
			NameLabel.value = saveame;
			Invalid.gameObject.SetActive(true);
			InvalidLable.text = "[FF0000]INVALD\nNAME[-]";
			Invalid.PlayForward();
			// Invoke finds KillTween by its name, so renaming that method stops the banner from
			// hiding after 3 seconds.
			Invoke("KillTween", 3);
		}
		else
		{
			Invalid.gameObject.SetActive(true);
			InvalidLable.text = "[00FF00]SAVED[-]";
			Invalid.PlayForward();
			Invoke("KillTween", 3);
		}
		SaveGameHandler.instance.SetPlayerName(saveame);
		PlayerLevel.Instance.RefreshMenu();
		MainUIControler.Instance.SendAnaliticsHit("Options", "Changed Name", saveame, -1);
	}
	
	private void KillTween()
	{
		Invalid.gameObject.SetActive(false);
	}
}
