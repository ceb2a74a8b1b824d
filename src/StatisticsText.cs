/*
 * Copies six win and loss counters for single, local and online play from GameManager.GM into Text
 * labels at Start; SetScore is public so callers can refresh them later.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatisticsText : MonoBehaviour
{
    public Text WinsSingle, LossesSingle, WinsLocal, LossesLocal, WinsOnline, LossesOnline;

    void Awake()
    {
    }

    void Start()
    {
        SetScore();
    }

    public void SetScore()
    {
        WinsSingle.text = GameManager.GM.WinsSingle + "";
        LossesSingle.text = GameManager.GM.LossesSingle + "";

        WinsLocal.text = GameManager.GM.WinsLocal + "";
        LossesLocal.text = GameManager.GM.LossesLocal + "";

        WinsOnline.text = GameManager.GM.WinsOnline + "";
        LossesOnline.text = GameManager.GM.LossesOnline + "";
    }
}
