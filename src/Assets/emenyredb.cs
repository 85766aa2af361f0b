using UnityEngine;

public class emenyredb : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
      // Falls 2 units per physics step, so its speed does not depend on frame rate. It is removed
      // below y -5.
      transform.position -= new Vector3(0,2,0);
      if(transform.position.y < -5)
      {
          Destroy(gameObject);
      }
    }

    public void OnCollisionEnter (Collision col)
  {
      if(col.gameObject.tag == "playerjet")
      {
          Destroy(gameObject);
      }
  }
}
