/*
 * Each physics step this sets the rigidbody's velocity along its local up axis and holds its world
 * z inside a band by switching gravity and the z velocity. While the GameManager reports Playing,
 * FixedUpdate counts down a random cooldown and then starts a left or right turn. Move sets the
 * animator flags and applies the rotation for the current status, then returns to Move when the
 * turn time runs out. An animator must be given through setAnimator before play reaches Move.
 */
using UnityEngine;

public class AutoMove : MonoBehaviour {

    public enum enumStatus { Idle, Move, Run, TurnL, TurnR, Catch }

    [SerializeField]
    private Rigidbody rb;

    public enumStatus status = enumStatus.Move;

    private float lastTurn;

    [SerializeField]
    private float turnCD;

    [SerializeField]
    private float speed;

    [SerializeField]
    private Animator ani;

    private float turnTurnLeftTime;

    private float turnCDTime = 3f;

    private float turnCDRandomTime = 2f;

    private float turnTurnTime = 0.25f;

    void Awake() {

        // Replaces any rigidbody set in the inspector with the one on this object.
        rb = this.GetComponent<Rigidbody>();

    }

    void Start() {

        status = enumStatus.Move;

        // The cooldown is 3 s plus 0 to 2 s. For example, 3 + 1.4 puts the first turn 4.4 s into
        // play.
        turnCD = turnCDTime + Random.Range(0, turnCDRandomTime);

        rb.AddRelativeForce(new Vector3(0, 15, 0));

    }

    private void Move() {

        if (status == enumStatus.Move) {

            ani.SetBool("Walk", true);
            ani.SetBool("TurnL", false);
            ani.SetBool("TurnR", false);

        }

        if (status == enumStatus.TurnL) {
            ani.SetBool("TurnL", true);
            Vector3 vec = new Vector3(0, 0, 100);
            // Inside FixedUpdate, Time.deltaTime equals the fixed step, so this turns 100 degrees
            // per second about local z. A 0.25 s turn covers 25 degrees.
            Quaternion deltaRotation = Quaternion.Euler(vec * Time.deltaTime);
            this.GetComponent<Rigidbody>().MoveRotation(this.GetComponent<Rigidbody>().rotation * deltaRotation);
            turnTurnLeftTime -= Time.fixedDeltaTime;
            if (turnTurnLeftTime <= 0) {
                status = enumStatus.Move;
            }
        }

        if (status == enumStatus.TurnR) {
            ani.SetBool("TurnR", true);
            Vector3 vec = new Vector3(0, 0, -100);
            Quaternion deltaRotation = Quaternion.Euler(vec * Time.deltaTime);
            this.GetComponent<Rigidbody>().MoveRotation(this.GetComponent<Rigidbody>().rotation * deltaRotation);
            turnTurnLeftTime -= Time.fixedDeltaTime;
            if (turnTurnLeftTime <= 0) {
                status = enumStatus.Move;
            }
        }

		Debug.DrawRay(this.transform.position, this.transform.forward);

    }

    void FixedUpdate() {

		// 등속 운동
		rb.velocity = this.transform.up/2 * speed;
		// Below z 0.2, gravity is on and z velocity stays as set above. Above 0.5, the object
		// moves at -1 in z. Between the two, z velocity is zeroed.
		if(this.transform.position.z < 0.2f )
		{
			GetComponent<Rigidbody>().useGravity = true;
		}
		else if(this.transform.position.z > 0.5f)
		{
			GetComponent<Rigidbody>().useGravity = false;
			rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, -1);
		}
		else
		{
			GetComponent<Rigidbody>().useGravity = false;
			rb.velocity = new Vector3(rb.velocity.x, rb.velocity.y, 0);
		}

        if (GameManager.Instance != null && GameManager.Instance.status == GameManager.enumStatus.Playing) {

            Move();

            turnCD -= Time.fixedDeltaTime;

            if (turnCD <= 0) {

                // The turn lasts 0.25 to 2.25 s, and the side is picked with even odds.
                turnTurnLeftTime = Random.Range(turnTurnTime, turnTurnTime + turnCDRandomTime);

                if (Random.Range(0f, 2f) >= 1) {

                    status = enumStatus.TurnL;

                } else {

                    status = enumStatus.TurnR;

                }

                turnCD = turnCDTime + Random.Range(0, turnCDRandomTime);

            }

        }

    }

    public void setAnimator(Animator pAni) {

        this.ani = pAni;

    }

    public void setSpeed(float pSpeed) {

        this.speed = pSpeed;

    }

}
