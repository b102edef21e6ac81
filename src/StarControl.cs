/*
 * Shows up to three stars in a UI panel. A count of -1 hides the panel. Otherwise each star is
 * yellow when howMany reaches its position and grey when it does not, and a false threeShown hides
 * the second and third stars, leaving only the first.
 */
using UnityEngine;

public class StarControl : MonoBehaviour
{
    public UISprite star1;
    public UISprite star2;
    public UISprite star3;

    Color yellowIt = Color.yellow;
    Color greyIt = Color.grey;

    public void setStarNum(int howMany, bool threeShown)
    {
        gameObject.SetActive(!(howMany == -1));
        star1.color = whichCol(howMany >= 1);
        star2.color = whichCol(howMany >= 2);
        star3.color = whichCol(howMany >= 3);
        star2.gameObject.SetActive(threeShown);
        star3.gameObject.SetActive(threeShown);
    }

    Color whichCol(bool isOn)
    {
        if (isOn)
        {
            return yellowIt;
        }
        return greyIt;
    }
}
