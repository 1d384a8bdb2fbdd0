using UnityEngine;

public class BoyMove : MonoBehaviour
{
    public float Speed;

    public bool DoMove = false;

    Vector3 pos1 = new Vector3(0f, -3.5f, 85f);
    Vector3 pos2 = new Vector3(7f, 3f, 83f);
    
    // Start is called before the first frame update
    void Start()
    {
    }

    void MoveBoy()
    {
        // Moves up-right at Speed units per second while DoMove is set, and stops once y reaches
        // zero.
        if (DoMove && transform.position.y < 0)
        {
            Vector3 MoveVector = new Vector3(Speed, Speed, 0f);
            transform.position += MoveVector * Time.deltaTime;
        }
    }

    // Update is called once per frame
    void Update()
    {
        MoveBoy();
    }
}
