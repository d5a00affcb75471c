using UnityEngine;

public class CaseOpenedNums : MonoBehaviour
{

    /// <summary>
    /// Static, so the counts belong to no instance and are shared by all.
    /// </summary>
    public static int CaseOpened = 0;
    public static int CaseOpenedMajor = 0;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
