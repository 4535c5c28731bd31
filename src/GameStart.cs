/*
 * Clears Constant.isGameStart on start; OnGameStart sets it true.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        Constant.isGameStart = false;
    }
    public void OnGameStart()
    {
        Constant.isGameStart = true;
    }
}
