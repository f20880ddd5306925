// Stand-ins for the motorbike asset's scripts (BikeControl, BikeCamera, RGSK.Motorbike_Controller):
// the fields that the level managers set, with no physics, input or camera work behind them.
using UnityEngine;

public class BikeControl : MonoBehaviour
{
	public class BikeSetting
	{
		public Transform[] cameraSwitchView = new Transform[0];
	}

	public bool activeControl = true;
	public BikeSetting bikeSetting = new BikeSetting();
}

public class BikeCamera : MonoBehaviour
{
	public Transform target;
	public int Switch;
	public Transform[] cameraSwitchView;
	public Transform BikerMan;
}

namespace RGSK
{
	public class Motorbike_Controller : MonoBehaviour
	{
		public float engineTorque;
		public float maxSteerAngle;
	}
}
