/*
 * Connects the options screen to PlayerPrefs. Each getter reads a switch or volume slider, writes
 * the value under a fixed key and returns it. Each loader does the reverse, pushing a saved value
 * onto its control. saveOption runs every getter, and Awake loads both volumes and applies them to
 * the music and effects sources. Switches with no saved value default to on, except ShowTimer,
 * which defaults to off; a missing volume leaves the slider as it is.
 */
using UnityEngine;

public class optionVar : MonoBehaviour {
    public Transform switches;
    public Transform volume;

    public AudioSource audioMusic;
    public AudioSource audioEffect;

    void Awake () {
        // Sliders are loaded first so the getters below read the saved volumes; the getters also
        // write those values straight back to PlayerPrefs.
        loadVolumeEffects(); 
        loadVolumeMelody();
        // sliderValue is used as is; NGUI sliders run from 0 to 1, the same range
        // AudioSource.volume accepts.
        audioMusic.audio.volume = getVolumeMelody();
        audioEffect.audio.volume = getVolumeEffects();
    }

    public bool getAutoRemoveNotes () {
        // Reading a setting also persists it, so any call to a getter overwrites the saved flag
        // with the switch's current state.
        if (switches.FindChild("Slider_ARNotes").GetComponent<SliderControl>().getActive()) {
            PlayerPrefs.SetInt("AutoRemoveNotes", 1);
            return true;
        }            
        PlayerPrefs.SetInt("AutoRemoveNotes", 0);
        return false;
    }

    public bool getAutoSelect () {
        if (switches.FindChild("Slider_UASelect").GetComponent<SliderControl>().getActive()) {
            PlayerPrefs.SetInt("AutoSelect", 1);
            return true;
        }            
        PlayerPrefs.SetInt("AutoSelect", 0);
        return false;
    }      

    public bool getHighlightNotes () {
        if (switches.FindChild("Slider_HNotes").GetComponent<SliderControl>().getActive()) {
            PlayerPrefs.SetInt("HighlightNotes", 1);
            return true;
        }            
        PlayerPrefs.SetInt("HighlightNotes", 0);
        return false;
    }

    public bool getShowTimer () {
        if (switches.FindChild("Slider_ShowTimer").GetComponent<SliderControl>().getActive()) {
            PlayerPrefs.SetInt("ShowTimer", 1);
            return true;
        }            
        PlayerPrefs.SetInt("ShowTimer", 0);
        return false;
    }

    public float getVolumeMelody () {
        // FindChild looks the slider up by name among volume's direct children.
        float value = volume.FindChild("Slider_Melody").GetComponent<UISlider>().sliderValue;
        PlayerPrefs.SetFloat("VolumeMelody", value);
        return value;
    }

    public float getVolumeEffects () {
        float value = volume.FindChild("Slider_Effects").GetComponent<UISlider>().sliderValue;
        PlayerPrefs.SetFloat("VolumeEffects", value);
        return value;
    }
    
    //--------------------------------------------------------------------
    
    public void loadAutoRemoveNotes () {
        // A stored value other than 1 turns the switch off, and a missing key turns it on.
        if (PlayerPrefs.HasKey("AutoRemoveNotes")) {
            if (PlayerPrefs.GetInt("AutoRemoveNotes") == 1) 
                switches.FindChild("Slider_ARNotes").GetComponent<SliderControl>().changeActive(1);
            else
                switches.FindChild("Slider_ARNotes").GetComponent<SliderControl>().changeActive(0);
        }
        else {
            switches.FindChild("Slider_ARNotes").GetComponent<SliderControl>().changeActive(1);
        }
    }
    
    public void loadAutoSelect () {
        if (PlayerPrefs.HasKey("AutoSelect")) {
            if (PlayerPrefs.GetInt("AutoSelect") == 1) 
                switches.FindChild("Slider_UASelect").GetComponent<SliderControl>().changeActive(1);
            else
                switches.FindChild("Slider_UASelect").GetComponent<SliderControl>().changeActive(0);
        }
        else {
            switches.FindChild("Slider_UASelect").GetComponent<SliderControl>().changeActive(1);
        }
    }

    public void loadHighlightNotes () {
        if (PlayerPrefs.HasKey("HighlightNotes")) {
            if (PlayerPrefs.GetInt("HighlightNotes") == 1) 
                switches.FindChild("Slider_HNotes").GetComponent<SliderControl>().changeActive(1);
            else
                switches.FindChild("Slider_HNotes").GetComponent<SliderControl>().changeActive(0);
        }
        else {
            switches.FindChild("Slider_HNotes").GetComponent<SliderControl>().changeActive(1);
        }
    }

    public void loadShowTimer () {
        if (PlayerPrefs.HasKey("ShowTimer")) {
            if (PlayerPrefs.GetInt("ShowTimer") == 1) 
                switches.FindChild("Slider_ShowTimer").GetComponent<SliderControl>().changeActive(1);
            else
                switches.FindChild("Slider_ShowTimer").GetComponent<SliderControl>().changeActive(0);
        }
        else {
            // ShowTimer is the only switch that defaults to off when nothing has been saved.
            switches.FindChild("Slider_ShowTimer").GetComponent<SliderControl>().changeActive(0);
        }
    }

    public void loadVolumeMelody () {
        // With no saved value, the slider keeps the value set in the scene.
        if (PlayerPrefs.HasKey("VolumeMelody")) {
            float value = PlayerPrefs.GetFloat("VolumeMelody");
            volume.FindChild("Slider_Melody").GetComponent<UISlider>().sliderValue = value;
        }
    }

    public void loadVolumeEffects () {
        if (PlayerPrefs.HasKey("VolumeEffects")) {
            float value = PlayerPrefs.GetFloat("VolumeEffects");
            volume.FindChild("Slider_Effects").GetComponent<UISlider>().sliderValue = value;
        }
    }

    public void saveOption () {
        // Writes the four switch flags and both volumes, each read from its current control.
        getShowTimer();
        getHighlightNotes();
        getAutoSelect();
        getAutoRemoveNotes();
        getVolumeEffects();
        getVolumeMelody();
    }
}
