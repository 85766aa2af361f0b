using UnityEngine;

public class enemypurplebulletm : MonoBehaviour
{
    private float fadetime = 1.0f;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
      // Alpha follows fadetime from 1 down to 0 over about one second. The object is then
      // destroyed.
      Renderer rend = GetComponent<Renderer>();
      Material mat = rend.material;
      Color matColor = mat.color;
      fadetime -= Time.deltaTime;
      matColor.a = Mathf.Lerp(0, 1, fadetime);
      mat.color = matColor;
      if(fadetime <= 0)
      {
          Destroy(gameObject);
      }
    }

    public void OnCollisionEnter (Collision col)
    {
    if(col.gameObject.tag == "enemyjet")
    {
    }
  }
}
