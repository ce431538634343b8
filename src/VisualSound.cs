using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives a pulsing button from the music: each frame it measures loudness and the dominant pitch
/// of the playing audio and scales the button by that pitch.
/// </summary>
public class VisualSound : MonoBehaviour {
	public AudioSource aSource;

	private float[] samples;
	private float[] spectrum;
	private int miSampleRate;
	private int qSamples = 1024;
	private float refValue = 0.1f;
	private float threshold = 0.02f;
	private float volume = 2.0f;

	private Animator anim;
	private Image imgButton;

	private float rmsValue;
	private float dbValue;
	private float pitchValue;

	public Text txtSound;

	private Vector2 sizeOrigin;

	// Use this for initialization
	void Awake() {
		Initialize();
	}

	void Initialize () {
		aSource = GameObject.Find("SoundManager").GetComponentInChildren<AudioSource>();

		anim = GetComponent<Animator>();
		imgButton = GetComponent<Image>();

		spectrum 	= new float[qSamples];
		samples 	= new float[qSamples];
		miSampleRate = AudioSettings.outputSampleRate;

		sizeOrigin = imgButton.rectTransform.sizeDelta;
		Debug.LogWarning("Origin Size : "+sizeOrigin);
	}

	// Update is called once per frame
	void Update () {
		AnalyzeSound();
		// Pitch/100 is clamped to 0.9..1.2, so 150 Hz gives 1.2x the original size; lerping 20%
		// per frame smooths the pulse.
		imgButton.rectTransform.sizeDelta = Vector2.Lerp(imgButton.rectTransform.sizeDelta, sizeOrigin * Mathf.Clamp(pitchValue/100.0f, 0.9f, 1.2f), 0.2f);
	}

	void AnalyzeSound(){
		aSource.GetOutputData(samples, 0); // fill array with samples
		float sum = 0;
		for (int i=0; i < qSamples; i++){
			sum += samples[i]*samples[i]; // sum squared samples
		}
		rmsValue = Mathf.Sqrt(sum/qSamples);            // rms = square root of average

		// Silence gives rms 0 and Log10(0) is negative infinity, hence the -160 dB floor below.
		dbValue = 20*Mathf.Log10(rmsValue/refValue);    // calculate dB
		if (dbValue < -160) dbValue = -160; 			// clamp it to -160dB min

		// get sound spectrum
		aSource.GetSpectrumData(spectrum,0,FFTWindow.BlackmanHarris);
		float maxV = 0;
		int maxN = 0;

		for (int i=0; i < qSamples; i++){               // find max 
			// Bins at or below the threshold are ignored; if none pass, maxN stays 0 and pitch
			// reads 0.
			if (spectrum[i] > maxV && spectrum[i] > threshold){
				maxV = spectrum[i];
				maxN = i;                               // maxN is the index of max
			}
		}

		//Pass the index to a float variable
        float freqN = maxN;                             

        // The edge bins have no neighbour on one side, so interpolation is skipped there.
        if (maxN > 0 && maxN < qSamples-1){           // interpolate index using neighbours
			float dL = spectrum[maxN-1]/spectrum[maxN];
			float dR = spectrum[maxN+1]/spectrum[maxN];
			freqN += 0.5f*(dR*dR - dL*dL);
		}

		// Each bin spans (sampleRate/2)/qSamples Hz; at 48000 Hz that is 24000/1024, about 23.4
		// Hz, so bin 10 is about 234 Hz.
		pitchValue = freqN*(miSampleRate/2)/qSamples;   // convert index to frequency
	}

	void ShowDebug(){
		txtSound.text = "RMS: " + rmsValue.ToString("F2") + " (" + dbValue.ToString("F1") + " dB)\n" +
					    "Pitch: " + pitchValue.ToString("F0") + " Hz";
		Debug.Log("Pitch: " + pitchValue.ToString("F0"));
	}

	void GetVolume(){
	}
}
