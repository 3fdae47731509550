/*
 * Cycles the portrait sprite and the shared material's emission colour through three states each
 * time the level manager raises powerSwitch, starting from the first sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChangeAvatar : MonoBehaviour
{
    private int imgIndex=0;

    public List<Sprite> spriteList;

    public Material kiddoMaterial;

    public Image img;

    public Color emissionRage, emissionFear, emissionJoy;
    // Start is called before the first frame update
    void Start()
    {
        // The first switch moves to index 1, and spriteList needs at least three entries.
        LevelManager.Instance.powerSwitch += changeAvatar;
        img.sprite = spriteList[0];
    }

    private void changeAvatar()
    {
        imgIndex++;

        // Wraps 2 back to 0, so the order runs 0, 1, 2, 0.
        if(imgIndex == 3)
        {
            imgIndex = 0;
        }

        img.sprite = spriteList[imgIndex];

        changeEmission();
    }

    void changeEmission()
    {
        // Index 0 maps to rage, 1 to fear and 2 to joy; Start sets no emission, so the colour
        // changes only from the first switch on.
        switch (imgIndex)
        {
            case 0:
                kiddoMaterial.SetColor("_EmissionColor", emissionRage);
                break;
            case 1:
                kiddoMaterial.SetColor("_EmissionColor", emissionFear);
                break;
            case 2:
                kiddoMaterial.SetColor("_EmissionColor", emissionJoy);
                break;
            default:
                break;
        }
        
    }
}
