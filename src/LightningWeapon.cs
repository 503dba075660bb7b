/*
 * After a five-second delay, loops forever: it collects up to three colliders inside the rectangle
 * between topLeft and bottomRight, points one lightning bolt and one tracker at each, shows those
 * bolts for showTime, then hides them for hideTime. The waits use real time, so the cycle ignores
 * time scale.
 */
using System.Collections;
using System.Collections.Generic;
using DigitalRuby.ThunderAndLightning;
using UnityEngine;

public class LightningWeapon : MonoBehaviour
{
	private void Start()
	{
		base.Invoke("Shoot", 5f);
	}

	private void Shoot()
	{
		this.coShowHide = this.CoShowHide();
		base.StartCoroutine(this.coShowHide);
	}

	private void UpdateListEnemy()
	{
		this.listEnemy.Clear();
		Collider2D[] colliders = Physics2D.OverlapAreaAll(this.topLeft.transform.position, this.bottomRight.transform.position);
		for (int i = 0; i < colliders.Length; i++)
		{
			// Stops once three entries are added. The bolt and tracker arrays are indexed in step
			// with this list, so each needs at least as many elements as entries found.
			if (this.listEnemy.Count > 2)
			{
				break;
			}
			this.listEnemy.Add(colliders[i].gameObject);
		}
	}

	private IEnumerator CoShowHide()
	{
		for (;;)
		{
			this.UpdateListEnemy();
			for (int i = 0; i < this.listEnemy.Count; i++)
			{
				this.lightningBoltPrefab[i].Destination = this.listEnemy[i];
				this.tracker[i].EndTarget = this.listEnemy[i].transform;
				this.lightningBoltPrefab[i].gameObject.SetActive(true);
			}
			yield return new WaitForSecondsRealtime(this.showTime);
			for (int j = 0; j < this.listEnemy.Count; j++)
			{
				this.lightningBoltPrefab[j].gameObject.SetActive(false);
			}
			yield return new WaitForSecondsRealtime(this.hideTime);
		}
	}

	[SerializeField]
	private LightningBoltPrefabScript[] lightningBoltPrefab;

	[SerializeField]
	private LightningBoltTransformTrackerScript[] tracker;

	public GameObject topLeft;

	public GameObject bottomRight;

	[SerializeField]
	private float showTime = 0.5f;

	[SerializeField]
	private float hideTime = 3f;

	private List<GameObject> listEnemy = new List<GameObject>(3);

	private IEnumerator coShowHide;
}
