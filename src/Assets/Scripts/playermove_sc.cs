/*
 * Start and Update are empty, so this component performs no work.
 */
using UnityEngine;

public class playermove_sc : MonoBehaviour
{
    void Start(){}
    void Update(){}
}
