/*
 * Lists the three axis choices: both, horizontal only, vertical only.
 */
using UnityEngine;


public enum AxisOptions { Both, Horizontal, Vertical }
