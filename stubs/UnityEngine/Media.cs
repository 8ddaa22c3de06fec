// Plain stand-ins for Unity's audio, animation, rendering and particle components: they keep their
// state and do no rendering or playing. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine {
	public class AudioClip : Object {
		public float length;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		bool playing;
		double playedAt;

		// A clip "plays" for its length, or until Stop when it loops.
		public bool isPlaying {
			get { return playing && clip != null && (loop || Engine.now < playedAt + clip.length); }
		}

		public void Play() {
			playing = true;
			playedAt = Engine.now;
		}

		public void Stop() { playing = false; }
	}

	// Sends its clip's events by SendMessage, each once, timed from the moment its object turns on.
	public class Animator : Behaviour {
		[Serializable]
		public struct Event {
			public float time;
			public string function;
		}

		public List<Event> events = new List<Event>();
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		double startedAt;
		int next;

		void OnEnable() {
			startedAt = Engine.now;
			next = 0;
		}

		void Update() {
			while (next < events.Count && events[next].time <= Engine.now - startedAt + 1e-6) {
				gameObject.SendMessage(events[next++].function);
			}
		}

		public void SetInteger(string name, int value) { integers[name] = value; }
	}

	public class Renderer : Component {
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Color color = Color.white;
	}

	// Emits from the moment its object turns on, for duration (or until Stop when it loops); the
	// last particles live startLifetime longer.
	public class ParticleSystem : Behaviour {
		public float duration = 1f;
		public bool loop;
		public float startLifetime = 1f;
		double playedAt;
		double stoppedAt = -1;

		void OnEnable() {
			playedAt = Engine.now;
			stoppedAt = -1;
		}

		public void Stop() {
			if (stoppedAt < 0) stoppedAt = Engine.now;
		}

		public bool IsAlive(bool withChildren) {
			double end = stoppedAt >= 0 ? stoppedAt : loop ? double.MaxValue : playedAt + duration;
			return Engine.now < end + startLifetime;
		}
	}

	public enum TextureFormat { RGB24 = 3 }

	public class Texture2D : Object {
		public readonly int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }

		public void Apply() { }

		// A blank (black) RGB picture of the texture's size.
		public byte[] EncodeToPNG() {
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Optimal, true)) {
				byte[] row = new byte[1 + width * 3];
				for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			bigEndian(header, 0, width);
			bigEndian(header, 4, height);
			header[8] = 8;
			header[9] = 2;
			chunk(png, "IHDR", header);
			chunk(png, "IDAT", pixels.ToArray());
			chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void bigEndian(byte[] b, int at, int v) {
			for (int i = 0; i < 4; i++) b[at + i] = (byte)(v >> (24 - 8 * i));
		}

		static void chunk(Stream s, string type, byte[] data) {
			byte[] b = new byte[12 + data.Length];
			bigEndian(b, 0, data.Length);
			for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++) {
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320u & (uint)-(int)(crc & 1));
			}
			bigEndian(b, 8 + data.Length, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}
}
