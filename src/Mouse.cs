/*
 * Tells clicks from drags for one mouse button and must be polled every frame: a press released
 * within delay seconds, 0.3 by default, is a click, and a hold longer than delay is a drag. The
 * static disable flag blocks both, and consumeNextClick swallows one click.
 */
using UnityEngine;

public class Mouse {

	private int inputType;
	private float delay = 0.3f;
	private float clickTime;
	private float delayTime;
	public static bool disable;
	public static bool consumeNextClick = false;

	public Mouse(int inputType) {
		this.inputType = inputType;
	}
	
	public Mouse(int inputType, float delay) {
		this.inputType = inputType;
		this.delay = delay;
	}

	public bool isClick() {
		if (disable)
			return false;
		if (Input.GetMouseButtonDown(this.inputType)) {
			this.clickTime = Time.time;
		}
		if (Input.GetMouseButtonUp(this.inputType) && (Time.time - this.clickTime) <= delay) {
			if (Mouse.consumeNextClick) {
				Mouse.consumeNextClick = false;
				return false;
			}
			return true;
		}
		return false;
	}

	public bool isDrag() {
		if (disable)
			return false;
		if (Input.GetMouseButtonDown(this.inputType)) {
			this.delayTime = Time.time;
		}
		if (Input.GetMouseButton(this.inputType) && (Time.time - this.delayTime) > delay) {
			return true;
		}
		return false;
	}
}
