// Stand-in for iTween's iTweenPath plug-in component: a named list of world-space nodes that
// iTween.MoveTo can follow ("path", iTweenPath.GetPath(name)).
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour {

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void Awake() { Register(); }
	void OnEnable() { Register(); }

	void Register() {
		if (!string.IsNullOrEmpty(pathName)) paths[pathName] = this;
	}

	public static Vector3[] GetPath(string name) {
		if (paths.TryGetValue(name, out iTweenPath path)) return path.nodes.ToArray();
		Debug.Log("iTweenPath: no path named " + name);
		return null;
	}

	public static Vector3[] GetPathReversed(string name) {
		Vector3[] nodes = GetPath(name);
		if (nodes != null) System.Array.Reverse(nodes);
		return nodes;
	}
}
