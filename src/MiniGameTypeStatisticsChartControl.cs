/*
 * Builds a chart of ability groups. Setting AbilityList groups each AbilityStatistics by the value
 * type SZUtil.getAbilityValueTypeByType returns for it. AbilityValueObjectList then empties the
 * grid, adds one prefab item per group, and scrolls back to the start. OnEnable queries
 * remoteDataManager only when no list is cached and otherwise re-applies the cached list. A null
 * or empty list leaves the grid as it was.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MiniGameTypeStatisticsChartControl : GlobalBase
{
		public UIGrid grid;
		public GameObject itemPrefab;
		public RemoteDataManager remoteDataManager;
		private List<AbilityStatistics> abilityList;
		private List<AbilityValueObject> abilityValueObjectList;
		public List<AbilityValueObject> AbilityValueObjectList {
				get {
						return abilityValueObjectList;
				}
				set {
						abilityValueObjectList = value;
						RemoveGrid ();
						foreach (AbilityValueObject item in abilityValueObjectList) {
								AddToGrid (item);
						}
						// After rebuilding, the scroll bar is set to 0 and the view updated so the
						// list starts at its beginning.
						GetComponentInChildren<UIScrollBar> ().value = 0;
						GetComponentInChildren<UIScrollBar> ().ForceUpdate ();
						GetComponentInChildren<UIScrollView> ().OnScrollBar ();
						GetComponentInChildren<UIScrollView> ().UpdatePosition ();
				}
		}

		void AddHashTable (AbilityValueObject.AbilityValueType key, AbilityStatistics value, Hashtable table)
		{
				// A Hashtable indexer returns null for a missing key, so a new group with a
				// one-item list is created for a new key, and later items with that key are
				// appended to it.
				if (table [key] != null) {
						((AbilityValueObject)(table [key])).abilityStatisticsList.Add (value);
				} else {
						AbilityValueObject item = new AbilityValueObject ();
						item.type = key;
						item.abilityStatisticsList = new List<AbilityStatistics> ();
						item.abilityStatisticsList.Add (value);
						table.Add (key, item);
				}
		}

		public List<AbilityStatistics> AbilityList {
				get {
						return abilityList;
				}
				set {
						abilityList = value;
						if (abilityList == null) {
								return;
						}
						Hashtable table = new Hashtable ();
						foreach (AbilityStatistics item in abilityList) {
								AddHashTable (SZUtil.getAbilityValueTypeByType (item.AbilityType), item, table);
						}
						// Group order follows Hashtable enumeration, not the input order.
						if (table.Count > 0) {
								List<AbilityValueObject> valueObjectList = new List<AbilityValueObject> ();
								foreach (DictionaryEntry temp in table) {
										valueObjectList.Add ((AbilityValueObject)(temp.Value));
								}
								AbilityValueObjectList = valueObjectList;
						}
				}
		}

		void RemoveGrid ()
		{
				foreach (Transform t in grid.GetChildList()) {
						// DestroyImmediate removes the children at once, so Reposition and the
						// items added next do not still see the old ones.
						DestroyImmediate (t.gameObject);
				}
				grid.Reposition ();
		}

		public void AddToGrid (AbilityValueObject data)
		{
				GameObject copy = (GameObject)Instantiate (itemPrefab);
				Util.initGameObjectTransform (copy, grid.gameObject);
				// Each copy is parented under the grid and its depth raised by the grid's current
				// maximum depth before it gets its group data.
				Util.AddDepth (copy, Util.MaxDepth (grid.gameObject));
				copy.GetComponent<gameTypeStatisticsItemControl> ().AbilityValueObject = data;
		}

		void OnEnable ()
		{
				GetContent ();
		}

		void GetContent ()
		{
				// A request is made only when nothing is cached; the query receives this
				// gameObject and the GetContent name.
				if (abilityList == null || abilityList.Count == 0) {
						List<AbilityStatistics> singleCountHistoryList = null;
						try {
								singleCountHistoryList = remoteDataManager.QueryAbilityStatisticsList (getStudentInfoManager ().Student.Sid, gameObject, "GetContent");
						} catch (UnityException e) {
								Debug.Log (e.Message);
								AbilityList = null;
								return;
						}

						if (singleCountHistoryList != null) {
								AbilityList = singleCountHistoryList;
						}
				} else {
						AbilityList = abilityList;
				}
		}
}
