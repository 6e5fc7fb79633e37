/*
 * Recycles pooled blocks, moving blocks and coins as the camera climbs. Each time the camera rises
 * more than 1.5 units above the last spawn height, one object is placed at the spawner's original
 * offset above the camera. An object counts as free while it is inactive. When a pool has nothing
 * free, nothing of that kind spawns, and Reset deactivates every pooled object.
 */
using UnityEngine;

public class JM_BlockSpawn : MonoBehaviour
{
	public GameObject goBlock;
	public GameObject goBlocksGroup;
	public Vector3 position;
	public Vector3 camPos;

	public Transform cameraTrans;
	public float prevCamY;
	public float camDelta;

	public float spawnMin = 2f;
	public float spawnMax = 4f;

	public GameObject[] blockPool;
	public GameObject[] movingBlockPool;
	public GameObject[] coinsPool;

	void Awake()
	{
		position = this.transform.position;
		// The spawner's height above the camera at load is kept and reused for every later spawn.
		camDelta = position.y - cameraTrans.position.y;

		Reset();
	}

	// Use this for initialization
	void Start()
	{
		position = this.transform.position;
		prevCamY = cameraTrans.position.y;
	}
	
	// Update is called once per frame
	void Update()
	{
		camPos = cameraTrans.position;
		// Comparing against the last spawn height, not the previous frame, gives one spawn per 1.5
		// units climbed and at most one spawn per frame.
		if (camPos.y > prevCamY + 1.5f)
		{
			prevCamY = camPos.y;
			position.y = camPos.y + camDelta;
			Spawn();
		}
	}

	private GameObject getCoin()
	{
		for (int i=0; i<coinsPool.Length; i++)
		{
			if (coinsPool[i].activeSelf == false)
			{
				return coinsPool[i];
			}
		}
		
		return null;
	}

	private GameObject getBlock()
	{
		for (int i=0; i<blockPool.Length; i++)
		{
			if (blockPool[i].activeSelf == false)
			{
				return blockPool[i];
			}
		}

		return null;
	}
	
	private GameObject getMoveBlock()
	{
		for (int i=0; i<movingBlockPool.Length; i++)
		{
			if (movingBlockPool[i].activeSelf == false)
			{
				return movingBlockPool[i];
			}
		}
		
		return null;
	}

	GameObject go;
	int moveRand;
	Vector3 coinPos;

	void Spawn()
	{
		// A single roll from 0 to 99 decides everything. Below 20 a moving block is tried, falling
		// back to a static block if none is free. Above 80 a coin is also placed 0.5 above the
		// static block, which happens for 19 of the 100 values.
		moveRand = Random.Range(0, 100);
		if (moveRand < 20)
		{
			go = getMoveBlock();
			if (go != null)
			{
				position.x = Random.Range (-2.0f, 2.0f);
				go.transform.position = position;
				go.SetActive(true);
				return;
			}
		}

		go = getBlock();
		if (go != null)
		{
			position.x = Random.Range (-2.2f, 2.2f);
			go.transform.position = position;
			go.SetActive(true);

			// randomly spawn a coin above
			if (moveRand > 80)
			{
				go = getCoin ();
				if (go != null)
				{
					coinPos.x = position.x;
					coinPos.y = position.y + 0.5f;
					coinPos.z = position.z;
					go.transform.position = coinPos;
					go.SetActive(true);
				}
			}
		}
	}

	public void Reset()
	{
		prevCamY = cameraTrans.position.y;

		// disable all blocks
		for (int i=0; i<blockPool.Length; i++)
		{
			blockPool[i].SetActive(false);
		}

		// disable all moving blocks
		for (int i=0; i<movingBlockPool.Length; i++)
		{
			movingBlockPool[i].SetActive(false);
		}

		// disable all coins
		for (int i=0; i<coinsPool.Length; i++)
		{
			coinsPool[i].SetActive(false);
		}
	}
}
