/*
 * Keeps a fixed-size array of inactive copies of one prefab, built by CreatePool, and hands out
 * the first inactive copy by activating it. Slots whose object has been destroyed are refilled
 * with a fresh inactive copy during the search.
 */
using UnityEngine;

public class Pool : MonoBehaviour
{
	private GameObject[] ObjectPool;
	private GameObject ObjectToPool;

	public void CreatePool(GameObject ObjectToPool, int numberOfObjects)
	{
		ObjectPool = new GameObject[numberOfObjects];
		this.ObjectToPool = ObjectToPool;

		for (int i = 0; i < ObjectPool.Length; i++)
		{
			ObjectPool[i] = Instantiate(ObjectToPool);
			ObjectPool[i].SetActive(false);
		}
	}

	public GameObject GetObject()
	{
		for (int i = 0; i < ObjectPool.Length; i++)
		{
			// Unity's bool test is false for a destroyed object, so this check catches destroyed
			// entries as well as empty ones.
			if (ObjectPool[i])
			{
				if (!ObjectPool[i].activeSelf)
				{
					ObjectPool[i].SetActive(true);
					return ObjectPool[i];
				}
			}
			else
			{
				// A refilled slot is not returned in this pass; the search moves on. Null comes
				// back when every live copy is already active.
				ObjectPool[i] = Instantiate(ObjectToPool);
				ObjectPool[i].SetActive(false);
			}
		}
		return null;
	}
}
