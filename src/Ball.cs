/*
 * Controls the player's ball on a flat field. Before launch it rides on the BoundBoard's x at a
 * fixed z; the Jump button gives it a diagonal impulse. After launch, Update holds it at y = 1,
 * keeps it inside x ±15.5 and below z 20.5, and OnTriggerEnter reflects its velocity according to
 * what it touched. Treasure and items picked up along the way are only carried until the ball
 * touches the BoundBoard, which passes them on to GameController and "Gun Generator". Failed and
 * Cleared end a run, and at zero life Update ends the game and destroys the ball.
 */
using UnityEngine;

[System.Serializable]
public class Ball : UnityEngine.MonoBehaviour {
	public int life;
	public float initialVelocity = 10.0f;//初速度
	public float intervalTime = 0.1f;//次に反射できるまで
	
	private int goods;//獲得したお宝
	
	/// <summary>
	/// Parallel to itemType: slot i of both arrays describes the i-th item picked up, and only the
	/// first itemNum slots are in use.
	/// </summary>
	public int[] items;//獲得したアイテム（Barかどうかで分ける）
	public int[] itemType;//アイテムの属性判別（0:bar 1:inventory）
	private int itemNum;//獲得したアイテムの数
	
	private bool hadfired = false;//発射したか
	
	/// <summary>
	/// Countdown lowered every frame in Update. Reflections happen only while it is negative, and
	/// each reflection resets it to intervalTime, so with 0.1 the ball bounces at most once per 0.1
	/// s.
	/// </summary>
	private float colliderInterval;
	
	public float accel = 1.1f;//加速度SS
	
	public AudioClip startSE;
	public AudioClip colligionSE;
	public AudioClip missSE;
	public AudioClip getItemSE;
	public AudioClip takeSE;
	public AudioClip acceleSE;

	public virtual void Update ()
	{
		Vector3 position;
		Vector3 velocity;
		
		// Forces the physics body awake every frame while its position is being set directly.
		rigidbody.WakeUp();
		
		colliderInterval -= Time.deltaTime;
		
		//初期化
		if(!hadfired) {
			// Until launched, the ball follows the board's x at a fixed z, so it launches from
			// wherever the board is.
			GameObject board = GameObject.Find("BoundBoard");
			position = transform.position;
			position.x = board.transform.position.x;
			transform.position = position;
			position = transform.position;
			position.z = -14.7f;
			transform.position = position;
			
			if(Input.GetButtonDown("Jump")) {
				audio.PlayOneShot(startSE);
				// Equal impulse on x and z, so the ball leaves at 45 degrees toward +x and +z.
				// With 10 it starts at (10, 0, 10) divided by its mass.
				rigidbody.AddForce(initialVelocity, 0, initialVelocity, ForceMode.Impulse);
				hadfired = true;
			}
		}
		//----------------
		
		//床突き抜け防止
		position = transform.position;
		// The height is forced back to 1 every frame, so no force can move the ball off the plane.
		position.y = 1;
		transform.position = position;
		//-----------
		
		//左右回避
		if(transform.position.x > 15.5f) {
			position = transform.position;
			position.x = 14;
			transform.position = position;
			
			var dx = gameObject.rigidbody.velocity.x * -1;
			velocity = gameObject.rigidbody.velocity;
			velocity.x = dx;
			gameObject.rigidbody.velocity= velocity;
		}
		if(transform.position.x < -15.5f) {
			position = transform.position;
			position.x = -14;
			transform.position = position;
			
			var dx = gameObject.rigidbody.velocity.x * -1;
			velocity = gameObject.rigidbody.velocity;
			velocity.x = dx;
			gameObject.rigidbody.velocity= velocity;
		}
		
		// Only the far z edge is limited here; no near-side z limit is applied.
		if(transform.position.z > 20.5f) {
			position = transform.position;
			position.z = 19;
			transform.position = position;
			
			var dz = gameObject.rigidbody.velocity.z * -1;
			velocity = gameObject.rigidbody.velocity;
			velocity.z = dz;
			gameObject.rigidbody.velocity= velocity;
		}
		//----------------
		
		if(life == 0) {
			GameObject gameController = GameObject.Find("GameController");
			gameController.SendMessage("EndGame");
			Destroy(gameObject);
		}
		
		// GetButton is true on every frame the button is held, but Failed clears hadfired, so
		// holding Cancel counts only one miss per launch.
		if(Input.GetButton("Cancel") && hadfired == true) this.Failed();
	}
	
	//クリアした時の処理
	public virtual void Cleared ()
	{
		// Delivers the carried treasure, stops the ball and then removes it. Items still being
		// carried are not delivered.
		GameObject gameController = GameObject.FindWithTag("GameController");
		gameController.SendMessage("GetScore", goods);
		goods = 0;
		var velocity = gameObject.rigidbody.velocity;
		velocity.z = 0;
		gameObject.rigidbody.velocity = velocity;
		velocity = gameObject.rigidbody.velocity;
		velocity.x = 0;
		gameObject.rigidbody.velocity = velocity;
		Destroy(gameObject);
	}
	
	//失敗した時の処理
	public virtual void Failed ()
	{
		// A miss discards the carried treasure and items without delivering them. Clearing
		// hadfired puts the ball back into the pre-launch follow mode on the next Update.
		audio.PlayOneShot(missSE);
		life--;
		goods = 0;
		itemNum = 0;
		var velocity = gameObject.rigidbody.velocity;
		velocity.z = 0;
		gameObject.rigidbody.velocity = velocity;
		velocity = gameObject.rigidbody.velocity;
		velocity.x = 0;
		gameObject.rigidbody.velocity = velocity;
		hadfired = false;
		
		GameObject generator = GameObject.Find("Gun Generator");
		generator.SendMessage("MissAndStop");
	}
	
	/// <summary>
	/// Treasure collected here is only counted once it reaches GameController, either on BoundBoard
	/// contact or through Cleared.
	/// </summary>
	public virtual void GoodsGet (int amount)
	{
		goods += amount;
	}
	
	//アイテムを獲得
	public virtual void ItemGet_Bar (int supply)
	{
		// Appends at index itemNum and tags the item as type 0, a bar item.
		audio.PlayOneShot(getItemSE);
		items[itemNum] = supply;
		itemType[itemNum] = 0;
		itemNum++;
	}
	public virtual void ItemGet_Inv (int supply)
	{
		// Same as ItemGet_Bar, but tags the item as type 1, an inventory item.
		audio.PlayOneShot(getItemSE);
		items[itemNum] = supply;
		itemType[itemNum] = 1;
		itemNum++;
	}

	//当たり判定
	public virtual void OnTriggerEnter( UnityEngine.Collider other ) {
		Vector3 velocity;
		
		//どこかにぶつかったら
		if(other.gameObject.name == "BoundBoard") {
			audio.PlayOneShot(colligionSE);
			
			//お宝を送る
			GameObject gameController = GameObject.FindWithTag("GameController");
			// The score is delivered on every board contact, even during the bounce cooldown.
			gameController.SendMessage("GetScore", goods);
			// Checked before goods and itemNum are cleared, so the take sound plays only when
			// something was actually carried.
			if(goods > 0 || itemNum > 0) audio.PlayOneShot(takeSE);
			goods = 0;
			
			GameObject gun = GameObject.Find("Gun Generator"); 
			//アイテム獲得
			for(int i = 0; i < itemNum; i++) {
				if(itemType[i] == 0) gun.SendMessage("SupplyBar", items[i]);
				if(itemType[i] == 1) gun.SendMessage("SupplyInv", items[i]);
			}
			itemNum = 0;
			
			//Z方向にはね返る
			if(colliderInterval < 0) {
				var dz = gameObject.rigidbody.velocity.z * -1;
				velocity = gameObject.rigidbody.velocity;
				velocity.z = dz;
				gameObject.rigidbody.velocity= velocity;
				
				colliderInterval = intervalTime;
			}
			//-------
			
		}
		//敵にぶつかれば
		else if(other.gameObject.tag == "Enemy") {
			if(colliderInterval < 0) {
				//Z方向にはね返る
				var dz = gameObject.rigidbody.velocity.z * -accel;
				velocity = gameObject.rigidbody.velocity;
				velocity.z = dz;
				gameObject.rigidbody.velocity= velocity;
				
				//X方向にはね返る
				var dx = gameObject.rigidbody.velocity.x * -1;
				velocity = gameObject.rigidbody.velocity;
				velocity.x = dx;
				gameObject.rigidbody.velocity= velocity;
				
				//連続反射防止のクールダウン
				colliderInterval = intervalTime;
				
				//加速
				audio.PlayOneShot(colligionSE);
				audio.PlayOneShot(acceleSE);
			}
		}
		//敵の弾にぶつかれば
		else if(other.gameObject.tag == "EnemBullet") {
			// Enemy bullets give 10 treasure and do not bounce the ball or start the cooldown.
			Destroy(other.gameObject);
			goods += 10;
		}
		//壁にぶつかれば
		else if(other.gameObject.name == "Wall" || other.gameObject.tag == "Barrier") {
			//Z方向にはね返る
			if(colliderInterval < 0) {
				var dz = gameObject.rigidbody.velocity.z * -1;
				velocity = gameObject.rigidbody.velocity;
				velocity.z = dz;
				gameObject.rigidbody.velocity = velocity;
				
				//連続反射防止のクールダウン
				colliderInterval = intervalTime;
				
				audio.PlayOneShot(colligionSE);
			}
		}else if(other.gameObject.name == "Wall_L" || other.gameObject.name == "Wall_R") {
			//X方向にはね返る
			if(colliderInterval < 0) {
				var dx = gameObject.rigidbody.velocity.x * -1;
				velocity = gameObject.rigidbody.velocity;
				velocity.x = dx;
				gameObject.rigidbody.velocity = velocity;
				
				
				//連続反射防止のクールダウン
				colliderInterval = intervalTime;
				
				audio.PlayOneShot(colligionSE);
			}
		}

		else if(other.gameObject.tag == "Block" || other.gameObject.tag == "Block_fall") {
			if(colliderInterval < 0) {
				//左右どっちから激突したか
				if(transform.position.x < other.transform.position.x - 1.5f || transform.position.x > other.transform.position.x + 1.5f) {
					var dx = gameObject.rigidbody.velocity.x * -1;
					velocity = gameObject.rigidbody.velocity;
					velocity.x = dx;
					gameObject.rigidbody.velocity = velocity;
				}else {
					var dz = gameObject.rigidbody.velocity.z * -1;
					velocity = gameObject.rigidbody.velocity;
					velocity.z = dz;
					gameObject.rigidbody.velocity = velocity;
				}
				
				//連続反射防止のクールダウン
				colliderInterval = intervalTime;
				
				audio.PlayOneShot(colligionSE);
			}
		}
		else if(other.gameObject.tag == "Side") {
			if(colliderInterval < 0) {
				//壁にぶつかったらXをはね返す
				var dx = gameObject.rigidbody.velocity.x * -1;
				velocity = gameObject.rigidbody.velocity;
				velocity.x = dx;
				gameObject.rigidbody.velocity = velocity;
				
				//連続反射防止のクールダウン
				colliderInterval = intervalTime;
				
				audio.PlayOneShot(colligionSE);
			}
		}

	}
	
	//加速
	public virtual void Accelerate (float deltax)
	{
		audio.PlayOneShot(acceleSE);
		// Only x is scaled, by deltax + 0.7. A deltax of 0.3 keeps the speed, and 0.5 gives 1.2
		// times the speed.
		var x = gameObject.rigidbody.velocity.x * (deltax + 0.7f);
		Vector3 velocity = gameObject.rigidbody.velocity;
		velocity.x = x;
		gameObject.rigidbody.velocity = velocity;
	}
	
	public virtual void OnGUI ()
	{
		//登録したお宝を表示する
		int width = Screen.width;
		int height = Screen.height;
		
		var expression = "GOODS: " + goods;
		// The three labels are stacked at y = 20, 40 and 60 in screen pixels.
		GUI.Label(new UnityEngine.Rect(0, 20, (width/2), (height/4)), expression);
		
		expression = "LIFE: " + life;
		GUI.Label(new UnityEngine.Rect(0, 40, (width/2), (height/4)), expression);
		
		expression = "ITEMS: " + itemNum;
		GUI.Label(new UnityEngine.Rect(0, 60, (width/2), (height/4)), expression);
	}
	
}
