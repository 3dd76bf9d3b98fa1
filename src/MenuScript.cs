using UnityEngine;

/// <summary>
/// The garage menu. counter is the car shown, whose paint the colour scripts preview and save.
/// </summary>
public class MenuScript : MonoBehaviour
{
    public int counter;

    public GameObject CarUpgradePanel;
    public GameObject CarSelectionPanel;

    /// <summary>
    /// Leaves the paint screen for the car selection screen.
    /// </summary>
    public void Car_Upgrade_Back_Click()
    {
        CarUpgradePanel.SetActive(false);
        CarSelectionPanel.SetActive(true);
    }
}
