// Stand-in for the Unity engine, which these machines lack: only what the game and its example
// call. The scene is the set of live GameObjects; Destroy takes an object out of it at once.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	// Posicao no espaco.
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public override string ToString () {
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}
	// Rotacao.
	public struct Quaternion {
		public float x, y, z, w;
	}
	// Posicao e rotacao de um GameObject.
	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
	}
	// Base de tudo o que esta na cena.
	public class Object {
		internal static List<GameObject> scene = new List<GameObject> ();   // Objetos vivos.

		// Clona um GameObject com copias dos seus componentes.
		public static Object Instantiate (Object original) {
			GameObject source = (GameObject) original;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (Component component in source.components) {
				Component clone = (Component) component.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			return copy;
		}
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = (GameObject) Instantiate (original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
		public static void Destroy (Object gameObject) {
			scene.Remove ((GameObject) gameObject);
		}
		// Componentes da cena de um tipo, num array desse tipo.
		public static Object[] FindObjectsOfType (Type type) {
			List<Component> found = new List<Component> ();
			foreach (GameObject gameObject in scene) {
				found.AddRange (gameObject.components.FindAll (type.IsInstanceOfType));
			}
			Object[] result = (Object[]) Array.CreateInstance (type, found.Count);
			Array.Copy (found.ToArray (), result, found.Count);
			return result;
		}
	}
	public class GameObject : Object {
		public string name;
		public Transform transform = new Transform ();
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			scene.Add (this);
		}
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () {
			return (T) (object) components.Find (component => component is T);
		}
	}
	public class Component : Object {
		public GameObject gameObject;
		public Transform transform {
			get { return gameObject.transform; }
		}
	}
	public class MonoBehaviour : Component {
		public bool enabled = true;
	}
	public static class Random {
		static System.Random generator = new System.Random ();

		// Inteiro de min ate max, sem incluir max.
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}
	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
