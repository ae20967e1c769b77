/*
 * Holds a trackable's name and id as two plain settable properties, both null until assigned.
 */
using UnityEngine;

namespace TelsaVik
{
	internal class JsonObj
	{
		private string trackableName = null;
		private string trackableId = null;

		public string TrackableName
		{
			get { return trackableName; }
			set { trackableName = value; }
		}

		public string TrackableId
		{
			get { return trackableId; }
			set { trackableId = value; }
		}
	}

}
