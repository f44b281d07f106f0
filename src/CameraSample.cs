/// <summary>
/// Moves the main camera between a start pose and a spot near a chosen stage. Start puts the object
/// at startPos with pitch startAngleX. Update then eases either toward the target given to
/// OnSelectCameraMode, or back to startPos once OffSelectMode clears the flag. Both paths feed the
/// shared velocity field to SmoothDamp, so a mode switch carries on from the current speed.
/// </summary>
[System.Serializable]
public class CameraSample : UnityEngine.MonoBehaviour {
	public UnityEngine.Transform cameraTransform;
	public UnityEngine.Transform selectStageTrsfrm; //カメラが追従する座標格納用
	
	public float distance; //カメラと目標オブジェクトとの距離
	
	public float selectCameraPosY; //目標オブジェクトに対するカメラのY軸オフセット
	public float selectCameraPosZ; //目標オブジェクトに対するカメラのZ軸オフセット
	
	public float smoothLag; //カメラの遅延値
	public float smoothLagOut; //カメラの戻り速度（カメラの移動値）
	
	/// <summary>
	/// Per-axis SmoothDamp speed, kept between frames and between both modes.
	/// </summary>
	public UnityEngine.Vector3 velocity = UnityEngine.Vector3.zero;
	private float angleVelocity;
	
	private bool  selectEnterFirst; //セレクトモードに入れるかどうかのフラグ
	
	public UnityEngine.Vector3 startPos;
	public float startAngleX;
	
	public UnityEngine.Vector3 offset;
	
	
	public virtual void Start ()
	{
		cameraTransform = UnityEngine.Camera.main.transform;
		transform.position = startPos;
		var x = startAngleX;
		var eulerAngles = transform.eulerAngles;
		eulerAngles.x = x;
		transform.eulerAngles = eulerAngles;
		
		selectEnterFirst = false;
	}
	
	public virtual void Update ()
	{
		if(selectEnterFirst == true) SelectCameraMode();
		else ZoomOutCamera();
	}
	

	
	public virtual void ZoomOutCamera ()
	{
		UnityEngine.Vector3 wantedPosition = new UnityEngine.Vector3();
		// Each axis is eased to startPos separately. smoothLagOut is the approximate time
		// SmoothDamp takes to arrive.
		wantedPosition.x = UnityEngine.Mathf.SmoothDamp(cameraTransform.position.x, startPos.x, ref velocity.x, smoothLagOut);
		wantedPosition.y = UnityEngine.Mathf.SmoothDamp(cameraTransform.position.y, startPos.y, ref velocity.y, smoothLagOut);
		wantedPosition.z = UnityEngine.Mathf.SmoothDamp(cameraTransform.position.z, startPos.z, ref velocity.z, smoothLagOut);
		
		// The pitch is eased back to startAngleX with its own angleVelocity state.
		var x = UnityEngine.Mathf.SmoothDamp(cameraTransform.eulerAngles.x, startAngleX, ref angleVelocity, smoothLagOut);
		var eulerAngles = transform.eulerAngles;
		eulerAngles.x = x;
		transform.eulerAngles = eulerAngles;
		
		cameraTransform.position = wantedPosition;
		
	}
	
	//選択モード時にカメラを選択ステージに近づける
	public virtual void SelectCameraMode ()
	{
		offset = cameraTransform.position - selectStageTrsfrm.position;
		
		UnityEngine.Vector3 wantedPosition = new UnityEngine.Vector3();
		wantedPosition.x = UnityEngine.Mathf.SmoothDamp(cameraTransform.position.x, selectStageTrsfrm.position.x, ref velocity.x, smoothLag);
		// The target sits selectCameraPosY above the stage and selectCameraPosZ behind it in z.
		// For example, a stage at (0, 0, 7) with Y 3 and Z 5 gives a target of (0, 3, 2).
		wantedPosition.y = UnityEngine.Mathf.SmoothDamp(cameraTransform.position.y, selectStageTrsfrm.position.y + selectCameraPosY, ref velocity.y, smoothLag);
		wantedPosition.z = UnityEngine.Mathf.SmoothDamp(cameraTransform.position.z, selectStageTrsfrm.position.z - selectCameraPosZ, ref velocity.z, smoothLag);
		cameraTransform.position = wantedPosition;

	}
	
	//SelectModeに入る（StageSelecterから）
	public virtual void OnSelectCameraMode (UnityEngine.Transform stageDamy)
	{
		// Sets the target before raising the flag, so the next Update already has a transform to
		// follow.
		selectStageTrsfrm = stageDamy;
		selectEnterFirst = true;
	}
	
	//SelectModeから抜け出す（StageSelecterから）
	public virtual void OffSelectMode ()
	{
		selectEnterFirst = false;
	}
	
	/// <summary>
	/// StageSelect reads this flag to decide what Enter and Cancel do.
	/// </summary>
	public virtual bool GetSelectMode()
	{
		return selectEnterFirst;
	}
}
