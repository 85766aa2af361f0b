using UnityEngine;

public class yellowbulletm : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void FixedUpdate()
    {
      // Rises 2.5 units per physics step. It is destroyed above y 100 or when it hits an enemy
      // jet, an obstacle or an enemy laser.
      transform.position += new Vector3(0,2.5f,0);
      if(transform.position.y > 100)
      {
          Destroy(gameObject);
      }
    }

    public void OnCollisionEnter (Collision col)
  {
      if(col.gameObject.tag == "enemyjet")
      {
          Destroy(gameObject);
      }

      if(col.gameObject.tag == "obstacles")
      {
          Destroy(gameObject);
      }

      if(col.gameObject.tag == "enemylaser")
      {
          Destroy(gameObject);
      }
  }
}
