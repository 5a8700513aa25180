// The engine stand-in's own entry (not Unity API): host/ and tests run frames through Frame(deltaTime);
// it keeps the live objects, runs the messages, Invoke, coroutines, destroys and level loads; Reset clears all.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class StandIn
    {
        static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> startPending = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();
        internal static string pendingLevel;
        internal static AsyncOperation pendingLevelOperation;

        // Every log entry, whichever callback the program has registered with Application (for tests).
        public static Action<string, string, LogType> Logged;

        sealed class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float at;
        }

        // Runs one frame: Start of new scripts, FixedUpdate, Update, Invoke, coroutines, LateUpdate,
        // OnGUI, destroys and a level load asked for during the frame.
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (MonoBehaviour mb in startPending.ToArray())
            {
                if (mb.isDestroyed || !mb.isActiveAndEnabled) continue;
                startPending.Remove(mb);
                mb.started = true;
                if (Messages.Call(mb, "Start", null, out bool _) is IEnumerator routine) StartCoroutine(mb, routine, "Start");
            }
            CallAll("FixedUpdate");
            CallAll("Update");
            RunInvokes();
            RunCoroutines();
            CallAll("LateUpdate");
            CallAll("OnGUI");
            RunDestroys();
            if (pendingLevel != null) LoadPendingLevel();
            Input.EndFrame();
            PlayerPrefs.SaveIfChanged();
        }

        // Clears every live object, timer, coroutine and pending load, and starts the clock again (for tests).
        public static void Reset()
        {
            foreach (GameObject go in live) { go.isDestroyed = true; foreach (Component c in go.components) c.isDestroyed = true; }
            live.Clear();
            behaviours.Clear();
            startPending.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingLevel = null;
            pendingLevelOperation = null;
            Time.Reset();
            Input.Reset();
            GUI.Reset();
            Application.ResetLevel();
            Logged = null;
        }

        // The phone sends the app to the background (true) or brings it back (false): OnApplicationPause
        // to every active script, as the engine does (for host/ and tests).
        public static void Pause(bool paused) { SendToAll("OnApplicationPause", paused); }

        // A live scene object that the unwritten scene holds: a blank placeholder, so a Find or
        // GetComponent on it that finds nothing makes the child or component asked for (for host/ and tests).
        public static GameObject Placeholder(string name)
        {
            GameObject go = new GameObject(name);
            go.isPlaceholder = true;
            return go;
        }

        static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && !mb.isDestroyed && mb.isActiveAndEnabled) Messages.Call(mb, message, null, out bool _);
        }

        internal static List<GameObject> LiveObjects() { return new List<GameObject>(live); }

        internal static void Register(GameObject go) { live.Add(go); }

        internal static Type FindType(string name)
        {
            if (typesByName.TryGetValue(name, out Type found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
                foreach (Type t in types)
                    if (t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t)) { found = t; break; }
                if (found != null) break;
            }
            typesByName[name] = found;
            return found;
        }

        internal static Component AddComponent(GameObject go, Type type) { return AddComponent(go, type, false); }

        // fromPrefab: a component that blank art holds (asked for on a placeholder), whose references
        // the prefab would set are filled before Awake (see FillPrefabReferences).
        internal static Component AddComponent(GameObject go, Type type, bool fromPrefab)
        {
            if (go.isDestroyed || type == null || type.IsAbstract || !typeof(Component).IsAssignableFrom(type)) return null;
            if (type == typeof(Transform)) return go.transform;
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (required.m_Type0 != null && go.GetComponent(required.m_Type0) == null) AddComponent(go, required.m_Type0);
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            if (fromPrefab) { FillPrefabReferences(c); SetSavedFields(c); }
            // The sound a prefab's audio source holds is art too: a blank clip.
            if (fromPrefab && c is AudioSource source) source.clip = new AudioClip();
            if (c is MonoBehaviour mb && !go.isAsset)
            {
                behaviours.Add(mb);
                if (go.activeInHierarchy) Wake(mb);
            }
            return c;
        }

        // The GameObject, Transform and other component fields that the engine saves with a prefab (public
        // or [SerializeField]) and that the blank art leaves empty: blank children named after the field
        // (carrying the field's component), as a Find on blank art gives; an array of them is empty
        // unless the prefab file gives its children.
        static void FillPrefabReferences(Component c)
        {
            for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(c) != null) continue;
                    Type element = f.FieldType.IsArray ? f.FieldType.GetElementType() : null;
                    if (element == typeof(GameObject) || element != null && typeof(Component).IsAssignableFrom(element)) f.SetValue(c, Array.CreateInstance(element, 0));
                    else if (f.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(c, SavedObject(c, f.FieldType, f.Name));
                }
        }

        // The field values that a shipped prefab file saves for a component of this type (see ApplyPrefabFile).
        static void SetSavedFields(Component c)
        {
            if (c.owner.savedFields.ValueKind != System.Text.Json.JsonValueKind.Object || !c.owner.savedFields.TryGetProperty(c.GetType().Name, out System.Text.Json.JsonElement fields)) return;
            foreach (System.Text.Json.JsonProperty p in fields.EnumerateObject())
            {
                FieldInfo f = c.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                PropertyInfo property = f == null ? c.GetType().GetProperty(p.Name) : null;
                Type type = f != null ? f.FieldType : property?.PropertyType;
                if (type == null) continue;
                object value = SavedValue(c, type, p.Value);
                if (f != null) f.SetValue(c, value); else property.SetValue(c, value);
            }
        }

        // A saved value: a number for a mesh is a blank mesh of that many vertices and UVs (all zero);
        // a list of names for an array of objects gives blank children (or blank assets) of those names.
        static object SavedValue(Component c, Type type, System.Text.Json.JsonElement value)
        {
            if (type == typeof(Mesh) && value.ValueKind == System.Text.Json.JsonValueKind.Number)
                return new Mesh { vertices = new Vector3[value.GetInt32()], uv = new Vector2[value.GetInt32()] };
            Type element = type.IsArray ? type.GetElementType() : null;
            if (element == null || !typeof(Object).IsAssignableFrom(element))
                return System.Text.Json.JsonSerializer.Deserialize(value.GetRawText(), type, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
            Array array = Array.CreateInstance(element, value.GetArrayLength());
            int i = 0;
            foreach (System.Text.Json.JsonElement name in value.EnumerateArray()) array.SetValue(SavedObject(c, element, name.GetString()), i++);
            return array;
        }

        static Object SavedObject(Component c, Type type, string name)
        {
            if (type == typeof(GameObject)) return c.owner.transform.Find(name).gameObject;
            if (typeof(Component).IsAssignableFrom(type)) return c.owner.transform.Find(name).gameObject.GetComponent(type);
            Object blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }

        // A shipped "<path>.prefab" (JSON object) describes what only the prefab knows: "tag" gives its
        // tag; a key that names a component type adds that component when the prefab is loaded (so
        // Instantiate wakes it, as the engine does), with the field values it holds (a field or property
        // name -> value; for the Transform every object has, its place); any other key names a child,
        // described the same way.
        internal static void ApplyPrefabFile(GameObject go, System.Text.Json.JsonElement file)
        {
            go.savedFields = file;
            foreach (System.Text.Json.JsonProperty p in file.EnumerateObject())
            {
                if (p.Name == "tag") go.tag = p.Value.GetString();
                else if (FindType(p.Name) is Type type) { if (go.GetComponent(type) is Transform placed) SetSavedFields(placed); }
                else ApplyPrefabFile(go.transform.Find(p.Name).gameObject, p.Value);
            }
        }

        // Awake, then OnEnable, of a script whose object is (or has become) active.
        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake", null, out bool _);
            }
            if (mb.enabledFlag && !mb.isDestroyed) SendEnable(mb);
        }

        // OnEnable and OnDisable come in pairs, as in the engine.
        static void SendEnable(MonoBehaviour mb)
        {
            if (mb.enableSent) return;
            mb.enableSent = true;
            Messages.Call(mb, "OnEnable", null, out bool _);
            if (!mb.started && !startPending.Contains(mb)) startPending.Add(mb);
        }

        static void SendDisable(MonoBehaviour mb)
        {
            if (!mb.enableSent) return;
            mb.enableSent = false;
            Messages.Call(mb, "OnDisable", null, out bool _);
        }

        internal static void EnabledChanged(MonoBehaviour mb, bool enabled)
        {
            if (!mb.awoken) { Wake(mb); return; }
            if (enabled) SendEnable(mb); else SendDisable(mb);
        }

        internal static void HierarchyActiveChanged(GameObject go, bool active)
        {
            if (go.isAsset) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || mb.isDestroyed) continue;
                if (active) Wake(mb);
                else
                {
                    StopCoroutines(mb, co => true);
                    SendDisable(mb);
                }
            }
            foreach (Transform child in go.transform.ChildList())
                if (child.gameObject.activeFlag) HierarchyActiveChanged(child.gameObject, active);
        }

        // Runs Awake / OnEnable of every script in a newly made tree (Instantiate) that is active.
        static void WakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.isDestroyed) Wake(mb);
            foreach (Transform child in go.transform.ChildList()) WakeTree(child.gameObject);
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour target, string method, float time)
        {
            invokes.Add(new InvokeEntry { target = target, method = method, at = Time.time + time });
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (!invokes.Contains(e) || e.at > Time.time) continue;
                invokes.Remove(e);
                if (!e.target.isDestroyed) Messages.Call(e.target, e.method, null, out bool _);
            }
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) return null;
            if (owner.owner == null || !owner.owner.activeInHierarchy || owner.isDestroyed)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine { owner = owner, root = routine, methodName = methodName };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine co in coroutines.ToArray())
                if (co.owner == (object)owner && which(co)) { co.done = true; coroutines.Remove(co); }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.isDestroyed) { co.done = true; coroutines.Remove(co); continue; }
                if (co.lastStepFrame == Time.frameCount) continue;
                if (co.waitingFor is Coroutine inner && !inner.done) continue;
                if (co.waitingFor is WWW www && !www.isDone) continue;
                if (co.waitingFor is AsyncOperation op && !op.isDone) continue;
                if (co.resumeAt > Time.time) continue;
                Step(co);
            }
        }

        // Runs a coroutine to its next wait; a nested IEnumerator runs inside it, as the engine does.
        static void Step(Coroutine co)
        {
            co.lastStepFrame = Time.frameCount;
            co.waitingFor = null;
            co.resumeAt = 0f;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); moved = false; co.stack.Clear(); }
                if (co.done) return;
                if (!moved)
                {
                    if (co.stack.Count > 0) co.stack.Pop();
                    if (co.stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (y is Coroutine inner && inner.done) continue;
                if (y is WaitForSeconds wait) co.resumeAt = Time.time + wait.seconds;
                co.waitingFor = y;
                return;
            }
        }

        // A finished coroutine: those that wait for it go on at once, as in the engine.
        static void Finish(Coroutine co)
        {
            co.done = true;
            coroutines.Remove(co);
            foreach (Coroutine waiting in coroutines.ToArray())
                if (waiting.waitingFor == co && !waiting.done && !waiting.owner.isDestroyed) Step(waiting);
        }

        // ---- destroy ----

        internal static void QueueDestroy(Object obj, float t)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, t)));
        }

        static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
            {
                if (d.Value > Time.time) continue;
                destroyQueue.Remove(d);
                DestroyNow(d.Key);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.isDestroyed || obj.beingDestroyed) return;
            if (obj is GameObject go)
            {
                go.beingDestroyed = true;
                foreach (Transform child in go.transform.ChildList()) DestroyNow(child.gameObject);
                Component[] parts = go.components.ToArray();
                for (int i = parts.Length - 1; i >= 0; i--) if (!(parts[i] is Transform)) DestroyComponent(parts[i]);
                go.transform.SetParentInternal(null);
                go.transform.isDestroyed = true;
                live.Remove(go);
                go.isDestroyed = true;
            }
            else if (obj is Transform)
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component c)
                DestroyComponent(c);
            else
                obj.isDestroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c.isDestroyed || c.beingDestroyed) return;
            c.beingDestroyed = true;
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, co => true);
                invokes.RemoveAll(e => e.target == (object)mb);
                SendDisable(mb);
                if (mb.awoken) Messages.Call(mb, "OnDestroy", null, out bool _);
                behaviours.Remove(mb);
                startPending.Remove(mb);
            }
            c.owner?.components.Remove(c);
            c.isDestroyed = true;
        }

        // ---- levels ----

        internal static void LoadPendingLevel()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (GameObject go in live.ToArray())
                if (!go.isDestroyed && go.transform.parent == null && !go.keptOnLoad) DestroyNow(go);
            Application.LevelLoaded(level);
            if (pendingLevelOperation != null) { pendingLevelOperation.isDone = true; pendingLevelOperation = null; }
        }

        internal static void SendToAll(string message, object value)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.isDestroyed && mb.owner.activeInHierarchy) Messages.Call(mb, message, value, out bool _);
        }

        // ---- Instantiate ----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (ReferenceEquals(original, null) || original.isDestroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) return original.Copy();
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) Instantiation.CopyFields(from, (Component)pair.Value, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            WakeTree(copy);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeFlag = source.activeFlag;
            copy.isPlaceholder = source.isPlaceholder;
            copy.savedFields = source.savedFields;
            copy.transform.CopyLocal(source.transform);
            foreach (Component c in source.components)
            {
                if (c is Transform || c.isDestroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.owner = copy;
                copy.components.Add(cc);
                if (cc is MonoBehaviour mb) behaviours.Add(mb);
                if (c is Behaviour b) ((Behaviour)cc).enabledFlag = b.enabledFlag;
                map[c] = cc;
            }
            foreach (Transform child in source.transform.ChildList())
                CloneTree(child.gameObject, map).transform.SetParentInternal(copy.transform);
            return copy;
        }
    }
}
