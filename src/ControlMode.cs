/*
 * Names two control modes, simple and touch, numbered from 1 rather than 0.
 */
using UnityEngine;


public enum ControlMode {simple=1, touch=2};
