using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps Size copies of Prefab, hidden until handed out. A copy is idle again once hidden; when
/// all are out, another is made.
/// </summary>
public class ObjectPool : MonoBehaviour
{
	public GameObject Prefab;
	public int Size;

	List<GameObject> objects = new List<GameObject>();

	void Awake()
	{
		for (int i = 0; i < Size; i++)
			CreateObject();
	}

	public GameObject GetObject()
	{
		GameObject idle = objects.Find(o => !o.activeSelf);
		if (idle == null)
			idle = CreateObject();

		idle.SetActive(true);
		return idle;
	}

	GameObject CreateObject()
	{
		GameObject copy = Instantiate(Prefab);
		copy.transform.parent = transform;
		copy.SetActive(false);
		objects.Add(copy);
		return copy;
	}
}
