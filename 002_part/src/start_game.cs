using System;
using UnityEngine;

[Serializable]
public class start_game : MonoBehaviour
{
    // Start is called before the first frame update
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
    }

    public virtual void startGame2()
    {
        // Loads the scene at build index 3 by number, so reordering the Build Settings scene list
        // changes which scene opens.
        Application.LoadLevel(3);
    }

    public virtual void startGame1()
    {
        // Loads the scene at build index 2, so it depends on the Build Settings scene order.
        Application.LoadLevel(2);
    }

    public virtual void Main()
    {
    }
}
