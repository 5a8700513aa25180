// Stand-in for the engine's Animator: keeps its parameters, layer weights and each layer's state on its own
// clock (the game's Time); the controller that would move between states lives with the missing art.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private sealed class Layer
        {
            public string state;
            public float time;
            public float weight;
        }

        private Dictionary<int, object> parameters = new Dictionary<int, object>();
        private List<Layer> layers = new List<Layer>();
        // Instantiate copies the fields by reference: the id tells a copy to take its own state on first use.
        private int stateFor;
        private float clockAt = Time.time;
        // The animator's own time, and the layers' times when recording began, for playback.
        private float animatorTime;
        private float[] recordedTimes;
        private bool playback;

        public float speed { get { Sync(); return clockSpeed; } set { Sync(); clockSpeed = value; } }
        private float clockSpeed = 1f;

        // Layers known so far: the base layer and any layer the game has addressed.
        public int layerCount { get { Sync(); return layers.Count; } }

        // -1 while nothing has been recorded, as in the engine.
        public float recorderStartTime { get; private set; } = -1f;
        public float recorderStopTime { get; private set; } = -1f;
        public float playbackTime { get; set; } = -1f;

        public void StartRecording(int frameCount)
        {
            Sync();
            recorderStartTime = animatorTime;
            recorderStopTime = -1f;
            recordedTimes = new float[layers.Count];
            for (int i = 0; i < layers.Count; i++) recordedTimes[i] = layers[i].time;
        }

        public void StopRecording()
        {
            Sync();
            if (recordedTimes != null) recorderStopTime = animatorTime;
        }

        // While playing back, the layers stand still and are read at playbackTime within the recording.
        public void StartPlayback()
        {
            Sync();
            if (recordedTimes == null) return;
            playback = true;
            playbackTime = recorderStartTime;
        }

        public void StopPlayback() { Sync(); playback = false; }

        public static int StringToHash(string name)
        {
            // CRC-32 of the UTF-8 name.
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? string.Empty))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
            }
            return (int)~crc;
        }

        public void SetInteger(string name, int value) => SetInteger(StringToHash(name), value);
        public void SetInteger(int id, int value) { Sync(); parameters[id] = value; }
        public void SetFloat(string name, float value) => SetFloat(StringToHash(name), value);
        public void SetFloat(int id, float value) { Sync(); parameters[id] = value; }
        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public void SetBool(int id, bool value) { Sync(); parameters[id] = value; }
        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        public void SetTrigger(int id) { Sync(); parameters[id] = true; }

        public void SetLayerWeight(int layerIndex, float weight) => GetLayer(layerIndex).weight = weight;
        public float GetLayerWeight(int layerIndex) => GetLayer(layerIndex).weight;

        public void Play(string stateName) => Play(stateName, -1, float.NegativeInfinity);
        public void Play(string stateName, int layer) => Play(stateName, layer, float.NegativeInfinity);

        // Moves the layer (the base layer for -1) into the state, from normalizedTime if given, else from the start.
        public void Play(string stateName, int layer, float normalizedTime)
        {
            Layer l = GetLayer(layer < 0 ? 0 : layer);
            if (l.state != stateName || !float.IsNegativeInfinity(normalizedTime))
                l.time = float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime * AnimationState.PlaceholderLength;
            l.state = stateName;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Layer l = GetLayer(layerIndex);
            float time = playback && layerIndex < recordedTimes.Length
                ? recordedTimes[layerIndex] + (playbackTime - recorderStartTime) : l.time;
            return new AnimatorStateInfo
            {
                stateName = l.state,
                nameHash = l.state != null ? StringToHash(l.state) : 0,
                normalizedTime = time / AnimationState.PlaceholderLength,
                length = AnimationState.PlaceholderLength,
            };
        }

        private Layer GetLayer(int index)
        {
            Sync();
            while (layers.Count <= index) layers.Add(new Layer { weight = layers.Count == 0 ? 1f : 0f });
            return layers[index];
        }

        // Brings the layers' clocks up to the game's clock; a disabled or inactive animator lets the time pass.
        private void Sync()
        {
            if (stateFor != GetInstanceID())
            {
                List<Layer> own = new List<Layer>();
                foreach (Layer l in layers) own.Add(new Layer { state = l.state, time = l.time, weight = l.weight });
                layers = own;
                if (layers.Count == 0) layers.Add(new Layer { weight = 1f });
                parameters = new Dictionary<int, object>(parameters);
                stateFor = GetInstanceID();
            }
            float now = Time.time;
            if (now < clockAt) { clockAt = now; return; }
            float dt = now - clockAt;
            clockAt = now;
            if (dt <= 0f || !enabled || gameObject == null || !gameObject.activeInHierarchy) return;
            if (playback) return;
            animatorTime += dt * clockSpeed;
            foreach (Layer l in layers) l.time += dt * clockSpeed;
        }
    }
}
