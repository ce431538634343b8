// Stands in for the Unity engine: audio. Nothing is heard; playing is logged, and the output and
// spectrum data are computed from the playing clip's samples at the current play position.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float[] data;
		internal int samples, channels, frequency;
		internal float length { get { return (float)samples / frequency; } }

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip
			{
				name = name,
				samples = lengthSamples,
				channels = channels,
				frequency = frequency,
				data = new float[lengthSamples * channels],
			};
		}

		public bool SetData(float[] values, int offsetSamples)
		{
			Array.Copy(values, 0, data, offsetSamples * channels, Math.Min(values.Length, data.Length - offsetSamples * channels));
			return true;
		}
	}

	public enum FFTWindow { Rectangular, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

	public static class AudioSettings
	{
		public static int outputSampleRate = 48000;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float mfStart = -1f;

		/// <summary>Audio runs on real time, not on the game's time scale.</summary>
		bool isPlaying
		{
			get { return clip != null && mfStart >= 0f && (loop || Time.unscaledTime - mfStart < clip.length); }
		}

		public void Play()
		{
			mfStart = Time.unscaledTime;
			Debug.Log("AudioSource.Play: " + (clip != null ? clip.name : "no clip") + (loop ? " (loop)" : ""));
		}

		public void Stop() { mfStart = -1f; }

		public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
		{
			Debug.Log("AudioSource.PlayOneShot: " + (oneShot != null ? oneShot.name : "no clip"));
		}

		/// <summary>The playing clip's samples from the current play position; zeros when silent.</summary>
		public void GetOutputData(float[] output, int channel)
		{
			Array.Clear(output, 0, output.Length);
			if (!isPlaying || clip.samples == 0) return;
			long pos = (long)((Time.unscaledTime - mfStart) * clip.frequency);
			for (int i = 0; i < output.Length; i++)
			{
				long s = pos + i;
				if (s >= clip.samples)
				{
					if (!loop) break;
					s %= clip.samples;
				}
				output[i] = clip.data[s * clip.channels + Math.Min(channel, clip.channels - 1)];
			}
		}

		/// <summary>The magnitude spectrum of the window of 2 x n samples at the play position; bin k is k x (rate / 2) / n Hz.</summary>
		public void GetSpectrumData(float[] output, int channel, FFTWindow window)
		{
			int n = output.Length, size = 2 * n;
			var samples = new float[size];
			GetOutputData(samples, channel);
			var re = new double[size];
			var im = new double[size];
			double sum = 0;
			for (int i = 0; i < size; i++)
			{
				double w = 1.0;
				if (window == FFTWindow.BlackmanHarris)
				{
					double t = 2 * Math.PI * i / (size - 1);
					w = 0.35875 - 0.48829 * Math.Cos(t) + 0.14128 * Math.Cos(2 * t) - 0.01168 * Math.Cos(3 * t);
				}
				re[i] = samples[i] * w;
				sum += w;
			}
			Fft(re, im);
			for (int k = 0; k < n; k++)
				output[k] = (float)(2 * Math.Sqrt(re[k] * re[k] + im[k] * im[k]) / sum);
		}

		// In-place radix-2 FFT; the length is a power of two.
		static void Fft(double[] re, double[] im)
		{
			int n = re.Length;
			for (int i = 1, j = 0; i < n; i++)
			{
				int bit = n >> 1;
				for (; (j & bit) != 0; bit >>= 1) j ^= bit;
				j ^= bit;
				if (i < j)
				{
					double t = re[i]; re[i] = re[j]; re[j] = t;
					t = im[i]; im[i] = im[j]; im[j] = t;
				}
			}
			for (int len = 2; len <= n; len <<= 1)
			{
				double ang = -2 * Math.PI / len;
				for (int i = 0; i < n; i += len)
				{
					for (int k = 0; k < len / 2; k++)
					{
						double wr = Math.Cos(ang * k), wi = Math.Sin(ang * k);
						int a = i + k, b = i + k + len / 2;
						double xr = re[b] * wr - im[b] * wi, xi = re[b] * wi + im[b] * wr;
						re[b] = re[a] - xr; im[b] = im[a] - xi;
						re[a] += xr; im[a] += xi;
					}
				}
			}
		}
	}
}
