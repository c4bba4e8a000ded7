/*
 * Result of a check: a pass flag and a reason, both set only by the constructor.
 */
using UnityEngine;

public class Validation {
	
	private bool ok;
	private string reason;
	
	public Validation(bool ok, string reason) {
		this.ok = ok;
		this.reason = reason;
	}
	
	public bool isOK() {
		return this.ok;
	}
	
	public string getReason() {
		return this.reason;
	}

	public override string ToString() {
		return "ok:" + this.ok + " reason:" + this.reason;
	}
}
