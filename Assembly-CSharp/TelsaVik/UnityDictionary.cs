/*
 * Maps string keys to string values with two parallel lists that are matched by index. The lists
 * are the ones the caller passed in and stay shared with it, and GetValues returns the live values
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
namespace TelsaVik
{
	internal class UnityDictionary
	{
		private List<string> keys;
		private List<string> values;
		
		public UnityDictionary(List<string> keys, List<string>values)
		{
			this.keys = keys;
			this.values = values;
		}

		public void Add(string key, string value)
		{
			// A duplicate key is ignored and its first value is kept.
			if(keys.Contains (key)) return;
			keys.Add (key);
			values.Add (value);
		}

		public void Remove(string key)
		{
			if(keys.Contains (key) == false)
				return;
			int i = keys.IndexOf (key);
			keys.RemoveAt (i);
			values.RemoveAt (i);
		}

		public bool TryGetValue (string key, out string value)
		{
			// If the lists have drifted to different lengths, both are emptied and the lookup
			// reports a miss.
			if(keys.Count != values.Count) {
				keys.Clear ();
				values.Clear ();
				value = null;
				return false;
			}
			if(keys.Contains (key) == false) {
				value = null;
				return false;
			}
			int i = keys.IndexOf (key);
			value = values[i];
			return true;
		}

		public void ChangeValue (string key, string value)
		{
			if (keys.Contains (key) == false)
				return;
			int i = keys.IndexOf (key);
			values [i] = value;
		}

		public List<string> GetValues()
		{
			return values;
		}

		public void Clear()
		{
			keys.Clear ();
			values.Clear ();
		}
	}
}
