// Plain stand-in for Energy Bar Toolkit's EnergyBar: it keeps the value the bar shows (0 to 1).
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public float valueF;

	public void SetValueF(float value)
	{
		valueF = value;
	}
}
