using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the recipe book images; Update does nothing while the book is active.
/// </summary>
public class recetas : MonoBehaviour {
    public Image libro;
    public Image paso1;
    public Image paso2;
    public Image paso3;
    public Image paso4;
    public Image paso5;
    public Image paso6;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    if (libro.gameObject.activeInHierarchy)
	    {
	        
	    }
	}
}
