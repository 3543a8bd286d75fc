/*
 * Copies the slider value to the audio source volume every frame.
 */
using UnityEngine;

public class Volume : MonoBehaviour {
	
	public AudioSource audiosource;
	public UISlider slider;
	void Update () 
	{
		audiosource.audio.volume = slider.sliderValue;
	}
}
