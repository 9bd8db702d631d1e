/*
 * Singleton component that only holds a GamePlayClickListener reference.
 */
using UnityEngine;

public class AdvanceModeHandler : Singleton<AdvanceModeHandler> {

	public GamePlayClickListener ref_gamePlayClickListener;



}
