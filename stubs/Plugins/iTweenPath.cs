// Replacement for the iTween plugin's path component, written from the game's calls: a named list of
// nodes that iTween's "path" key follows.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	void OnEnable()
	{
		paths[pathName] = this;
	}

	void OnDisable()
	{
		paths.Remove(pathName);
	}

	public static Vector3[] GetPath(string requestedName) =>
		paths.TryGetValue(requestedName, out var path) ? path.nodes.ToArray() : null;
}
