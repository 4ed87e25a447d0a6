/*
 * Drives a spike through four states in each wrapped cycle of level time. MoveUp, UpTime, moveDown
 * and DownTime are fractions of timePerTick. The spike rests at BasePos, rises to BasePos plus
 * Offset, holds there, then falls. While time runs forward the states advance in order; while
 * InputController.Pressed rewinds time, they step back.
 */
using UnityEngine;

public class UnevenSpikeEvent : FrequentyEvent {
	
	public GameObject spikemodel;
	public Vector3 BasePos;
	public Vector3 Offset;
	public bool UseModelPosAsBase = false;

	public State currentState;

	
	public float DownTime;
	public float MoveUp;
	public float UpTime;
	public float moveDown;
	
	public enum State
	{
		Down,
		MovingUp,
		Up,
		MovingDown
	}
	
	// Use this for initialization
	void Start () {
		if(spikemodel == null)
		{
			spikemodel = this.gameObject;
		}
		
		if(UseModelPosAsBase)
		{
			BasePos = spikemodel.transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {
		float time = GetCurrentTime();

		// fArea maps the cycle time onto 0 to 1. For example, timePerTick 4 and time 1 give 0.25.
		float fArea = time/timePerTick;

		if(!InputController.Pressed)
		{
			switch (currentState) 
			{
			case State.Down:
				
				if(fArea > MoveUp)
				{
					currentState = State.MovingUp;
					
					//Get delta stuff
					float tarea = GetDelta(MoveUp,UpTime);
					
					//Get stuff
					fArea = (fArea-MoveUp)/tarea;
					
					// For example, MoveUp 0.2, UpTime 0.5 and fArea 0.35 give progress 0.5, which
					// places the spike halfway along Offset.
					spikemodel.transform.position = BasePos + fArea * Offset;
				}
				break;
			case State.MovingUp:
				// The fully-up position written here is overwritten below unless the rise has
				// ended.
				spikemodel.transform.position = BasePos + Offset;

				if(fArea > UpTime)
				{
					currentState =State.Up;

				}
				else
				{
					//Get delta stuff
					float tarea = GetDelta(MoveUp,UpTime);
					
					//Get stuff
					fArea = (fArea-MoveUp)/tarea;
					
					spikemodel.transform.position = BasePos + fArea * Offset;

				}
				break;
			case State.Up:
				if(fArea > moveDown)
				{
					currentState =State.MovingDown;
					
					//Get delta stuff
					float tarea = GetDelta(moveDown,DownTime);
					
					//Get stuff
					fArea = (fArea-moveDown)/tarea;
					
					spikemodel.transform.position = BasePos + Offset - fArea * Offset;

				}
				break;
			case State.MovingDown:
				if(fArea < moveDown)
				{
					spikemodel.transform.position = BasePos;
					currentState =State.Down;
				}
				else
				{
					float tarea = GetDelta(moveDown,DownTime);
					// A zero span would divide by zero, so this frame is skipped.
					if(tarea == 0)
						return;
					fArea = (fArea-moveDown)/tarea;
					spikemodel.transform.position = BasePos + Offset - fArea * Offset;

				}
				break;
			default:
				break;
			}
		}
		else
		{
			// During a rewind, each state hands back to the one before it when fArea drops below
			// that state's start. Down passes to MovingDown when the wrap sends fArea back above
			// moveDown.
			switch (currentState) 
			{
			case State.Down:
				
				if(fArea > moveDown)
				{
					currentState =State.MovingDown;
				}
				break;
			case State.MovingUp:
				if(fArea < MoveUp)
				{
					currentState =State.Down;
					spikemodel.transform.position = BasePos;
				}
				else
				{
					//Get delta stuff
					float tarea = GetDelta(MoveUp,UpTime);
					
					//Get stuff
					fArea = (fArea-MoveUp)/tarea;
					
					spikemodel.transform.position = BasePos + fArea * Offset;

				}
				break;
			case State.Up:
				
				if(fArea < UpTime)
				{
					currentState = State.MovingUp;
				}
				
				break;
			case State.MovingDown:
				if(fArea < moveDown)
				{
					currentState =State.Up;
					spikemodel.transform.position = BasePos+Offset;
				}
				else
				{
					float tarea = GetDelta(moveDown,DownTime);
					fArea = (fArea-moveDown)/tarea;
					spikemodel.transform.position = BasePos + Offset - fArea * Offset;
				}
				break;
			default:
					break;
			}
		}
		
	}
	
	/// <summary>
	/// Gives a phase's length as a cycle fraction, end minus start. For example, MoveUp 0.2 and
	/// UpTime 0.5 give 0.3.
	/// </summary>
	float GetDelta(float startfloat, float endfloat)
	{
		
		float delta = endfloat - startfloat;
		
		if(endfloat < startfloat)
		{
			Debug.Log (endfloat  +"  " + startfloat);
			
			return 1- delta;
		}
		
		return delta;
	}
}
