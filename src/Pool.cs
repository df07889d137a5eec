/*
 * Reuses enemy objects with one stack per prefab. Make pops an inactive copy or instantiates a new
 * one. Delete finds the stack from the object's name, parents the object under the pool and
 * deactivates it.
 */
using UnityEngine;
using System.Collections;
using System.Text;
using System.Collections.Generic;

public class Pool : MonoBehaviour
{
	public static Pool pool;
	public GameObject[] prefabs;
	private Dictionary<string, int> prefabIndexes;
	private List<Stack<GameObject>> stacks;

	private void Awake()
	{
		pool = this;
		
		stacks = new List<Stack<GameObject>>();
		for (int i = 0; i < prefabs.Length; i++)
		{
			stacks.Add(new Stack<GameObject>());
		}

		prefabIndexes = new Dictionary<string, int>();
		for (int i = 0; i < prefabs.Length; i++)
		{
			// Instantiate names copies as the prefab name plus "(Clone)", and Delete looks up that
			// name; a renamed object would throw KeyNotFoundException.
			prefabIndexes.Add(new StringBuilder().Append(prefabs[i].name).Append("(Clone)").ToString(), i);
		}
	}

	public GameObject Make(int index)
	{
		Stack<GameObject> stack = stacks[index];
		if (stack.Count == 0)
		{
			// A fresh copy skips the reset below and keeps the prefab's own transform.
			return Instantiate(prefabs[index]);
		}

		GameObject enemy = stack.Pop();
		enemy.SetActive(true);
		// Clears the placement left from the object's last use; the caller's Init then sets the
		// real spawn position.
		enemy.transform.position = Vector3.zero;
		enemy.transform.rotation = Quaternion.identity;
		enemy.transform.localScale = Vector3.one;
		return enemy;
	}

	public void Delete(GameObject go)
	{
		int index = prefabIndexes[go.name];
		Stack<GameObject> stack = stacks[index];
		go.transform.SetParent(transform);
		go.SetActive(false);
		stack.Push(go);
	}

	/// <summary>
	/// The caller passes the stack index, so this overload does not look up the name.
	/// </summary>
	public void Delete(GameObject go, int index, float delay)
	{
		StartCoroutine(DeleteDelay(go, index, delay));
	}
	
	private IEnumerator DeleteDelay(GameObject go, int index, float delay)
	{
		yield return new WaitForSeconds(delay);
		Stack<GameObject> stack = stacks[index];
		go.transform.SetParent(transform);
		go.SetActive(false);
		stack.Push(go);
	}
}
