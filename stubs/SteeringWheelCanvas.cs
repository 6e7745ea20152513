// Stands in for the vehicle kit's on-screen steering wheel: the game only switches it on and off.
using UnityEngine;

public class SteeringWheelCanvas : MonoBehaviour {
}
