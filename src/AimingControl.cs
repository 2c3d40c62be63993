/*
 * Turns aiming input into a yaw and a pitch for two nested transforms: one node turns about its
 * local Y axis and the other about its local X axis. Each frame, UpdateTargetRotation adds the
 * scaled input and an auto-aim nudge into a clamped target angle pair. SmoothRotateTowardsTarget
 * then eases the applied angles toward that target. Reset runs in Awake and seeds both angle pairs
 * from the azimuth node's world yaw with zero pitch, so that node must be assigned before Awake.
 */
using UnityEngine;

public class AimingControl : MonoBehaviour {

	public Transform	_azimuthNode			= null;
	public Transform	_elevationNode			= null;
	public float		_elevetaionMinimumDegress;
	public float		_elevetaionMaximumDegress;

	private	InputHandler		_input			= null;
	private AimingHelper		_autoAiming		= null;
    private float               _lastInputTime  = 0.0f;

	/// <summary>
	/// Auto-aim radius as a fraction of screen width; Start multiplies it by Screen.width, so 0.25
	/// on a 1920-pixel screen gives 480 pixels.
	/// </summary>
	[Range(0.0f, 0.5f)]
	public	float		_autoAimingRadius;
	[Range(0.1f, 1.0f)]
	public	float		_autoAimingSpeed;

	[Range(0.0f, 1.0f)]		public	float		_smoothSpeed	= 1.0f;
	public				float		_accelerationBase				= 30.0f;
	[Range(1.0f, 25.0f)]	public	float		_horizontAngleDegrees			= 5.0f;
	[Range(0.03f, 1.0f)]	public	float		_horizontSpeed					= 0.3f;
    public                  float       _horizontTimeSeconds    = 5.0f;

	private	Vector2				_targetRotationEuler	= Vector2.zero;
	private	Vector2				_currentRotationEuler	= Vector2.zero;

	public float AimingSpeedFactor { get; set; }

	private void Awake()
	{
		Reset();
	}

	void Start ()
	{
		_autoAiming				= new AimingHelper(Screen.width * _autoAimingRadius);
		_input					= GameObject.FindObjectOfType<InputHandler>();
		AimingSpeedFactor		= 1.0f;
	}
	
	void Update ()
	{
		UpdateTargetRotation();

		SmoothRotateTowardsTarget();
	}

	private void UpdateTargetRotation()
	{
		Vector2 inputSpeed				= _input.Aiming * AimingSpeedFactor;
		// The modifier is 1 + (magnitude / _accelerationBase)^2, so small input stays near 1:1 and
		// large input speeds up: magnitude 15 with base 30 gives 1.25.
		float accelerationModifier		= CalculateAccelerationModifier(inputSpeed.magnitude);
		inputSpeed						*= accelerationModifier;

		inputSpeed						+= _autoAiming.CalculateAutoaim() * _autoAimingSpeed;
		// With neither player input nor auto-aim, the target stays where it is and _lastInputTime
		// is not touched.
		if (inputSpeed == Vector2.zero)
			return;

		float targetAzimuthDegrees		= _targetRotationEuler.x + inputSpeed.x;
		// Only elevation is clamped; azimuth keeps accumulating without wrapping.
		float targetElevationDegrees	= _targetRotationEuler.y - inputSpeed.y;
		targetElevationDegrees			= Mathf.Clamp(targetElevationDegrees, _elevetaionMinimumDegress, _elevetaionMaximumDegress);
		
		_targetRotationEuler = new Vector2(targetAzimuthDegrees, targetElevationDegrees);

		if (_input.Aiming != Vector2.zero)
		{
			_lastInputTime = Time.time;
		}
	}

	float CalculateAccelerationModifier(float input)
	{
		float normalizedInput		= input / _accelerationBase;
		float tangensN				= 2; // n >= 2
		float modifier				= 1 + Mathf.Pow(normalizedInput, tangensN);
		return	modifier;
	}

	bool NeedToHorizont()
	{
        float timeAfterInput        = Time.time - _lastInputTime;
        bool needHorizont           = (timeAfterInput > _horizontTimeSeconds) &&
                                      (_targetRotationEuler.y < -_horizontAngleDegrees || _targetRotationEuler.y > _horizontAngleDegrees);
		return	needHorizont;
	}

	Vector2 GetHorizontDirection()
	{
		if (_targetRotationEuler.y < -_horizontAngleDegrees)
			return -Vector2.up;

		if (_targetRotationEuler.y > _horizontAngleDegrees)
			return Vector2.up;

		return Vector2.zero;
	}

	private void SmoothRotateTowardsTarget()
	{
		// Stops once within 0.01 degrees, so the transforms are not rewritten every frame. Each
		// call closes a fixed fraction of the gap, so _smoothSpeed 1 snaps at once and 0.5 halves
		// the remaining gap per frame.
		if ((_currentRotationEuler - _targetRotationEuler).magnitude <= 0.01f)
			return;

		_currentRotationEuler			= Vector2.Lerp(_currentRotationEuler, _targetRotationEuler, _smoothSpeed);
		SetRotation(_currentRotationEuler);
	}

	private void SetRotation(Vector2 azimuthElevation)
	{
		_azimuthNode.localRotation		= Quaternion.Euler(0.0f, azimuthElevation.x, 0.0f);
		_elevationNode.localRotation	= Quaternion.Euler(azimuthElevation.y, 0.0f, 0.0f);
	}

	public void Reset()
	{
		Vector2 resetValue		= new Vector2(_azimuthNode.eulerAngles.y, 0);

		_currentRotationEuler	= resetValue;
		_targetRotationEuler	= resetValue;

		SetRotation(resetValue);
	}

}
