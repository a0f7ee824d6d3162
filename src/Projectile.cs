using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no behaviour; it only tags the object as a projectile by having the component.
/// </summary>
public class Projectile : MonoBehaviour
{
   
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
