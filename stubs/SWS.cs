// Stand-in for the waypoint plug-in's splineMove (SWS), which is not here: there are no paths to
// walk, so Stop only prints that the character stops on its path.
using System;
using UnityEngine;

namespace SWS {

	public class splineMove : MonoBehaviour {
		public void Stop () => Console.WriteLine (name + " stops on its path");
	}
}
