/*
 * Holds one shared EventDispatcher reachable through the GED singleton.
 */
using UnityEngine;

public class GED:SingletonTemplate<GED> {

	public EventDispatcher ED = new EventDispatcher();
}
