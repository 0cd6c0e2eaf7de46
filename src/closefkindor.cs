/*
 * Each mouse release toggles between showing dorop and showing dorcls.
 */
using UnityEngine;

public class closefkindor : MonoBehaviour
{
    public GameObject dorop;
    public GameObject dorcls;
    public int pas;

    public void Start()
    {
        pas = 1;
    }

    public void Update()
    {
    }

    public void OnMouseUp()
    {
        // pas wraps back to 0 once it reaches 2. Starting from 1, the first click gives 0 and
        // shows dorcls, and the next click shows dorop.
        pas++;
        if (pas >= 2) pas = 0;

        if (pas == 1)
        {
            dorop.SetActive(true);
            dorcls.SetActive(false);
        }
        if (pas == 0)
        {
            dorop.SetActive(false);
            dorcls.SetActive(true);
        }

        print("ghjkhg");
    }
}
