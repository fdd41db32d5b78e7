/*
 * Per-machine state as plain public fields with no logic: build completion for the body and both
 * weapons, animation flags, and health, lock range and processing speed.
 */
using UnityEngine;

public class machineStatus : MonoBehaviour
{
	// Build completion
	public bool _buildCompMachine;
	public bool _buildCompLWep;
	public bool _buildCompRWep;

	// Animation states
	public bool _animBst;
	public bool _animFireL;
	public bool _animFireR;
	public bool _animReloadL;
	public bool _animReloadR;
	public bool _animKamaeL;
	public bool _animKamaeR;
	public bool _animOr;
	public bool _animBrake;
	public bool _animAllavo;

	// Machine figures
	public float _maxHealth;
	public float _lockonRange;
	public float _processingSpeed;
}
