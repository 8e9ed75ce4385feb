/*
 * Fills a fixed-size array with inactive copies of one prefab once CreatePool runs, and GetObject
 * activates and returns the first inactive copy.
 */
using UnityEngine;

public class Pool : MonoBehaviour {

	private	GameObject[] ObjectPool;
	private GameObject ObjectToPool;

	public void CreatePool(GameObject ObjectToPool,int numberOfObjects){
		ObjectPool = new GameObject[numberOfObjects];
		this.ObjectToPool = ObjectToPool;
		for (int i = 0; i < ObjectPool.Length; i++) {
			ObjectPool[i]=Instantiate(ObjectToPool) as GameObject;
			ObjectPool[i].SetActive(false);

		}
	}
	public GameObject GetObject(){
		for(int i=0 ;i < ObjectPool.Length;i++){
			if(ObjectPool[i]){
			if(!ObjectPool[i].activeSelf){
					ObjectPool[i].SetActive(true);
					return ObjectPool[i];
				}
			}else{
				// A destroyed slot gets a fresh inactive copy, but the loop moves on without
				// returning it; null comes back when no slot is free.
				ObjectPool[i]=Instantiate(ObjectToPool) as GameObject;
				ObjectPool[i].SetActive(false);
			}

		}
		return null;
	}

}
