/*
 * Shows a general's quality as one row of at most five star objects, where stars past the fifth
 * turn the earlier stars gold. SetData stores the count, and RefreshUI places, reuses or creates
 * the stars from starTemplate under content and sets their sprites. OnAddStar replays the animator
 * on the star the newest point landed on, and OnDisable switches those animators off again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralStars : MonoBehaviour
{
    private const int maxStarObjs = 5;

    public GameObject content;
    public GameObject starTemplate;
    private int _stars;
    public int starInterval = 10;

    string starNormal = "general_star1";
    string starGood = "general_star2";

    List<GameObject> _starsList = new List<GameObject>();

    public void SetData(int quality)
    {
        _stars = quality;
        RefreshUI();
    }

    public void OnAddStar()
    {
        // With 7 stars this is (7-1)%5 = 1, the second star and the newest gold one. With 3 stars
        // it is index 2.
        int startIdx = (_stars - 1) % maxStarObjs; 
        PlayStarAnim(startIdx);
    }

    void RefreshUI()
    {
        int xoffset = 0;
        var guiAach = starTemplate.GetComponent<GUIAnchor>();
        for (int i = 0; i < _stars; ++i)
        {
            // Indices 5 and above wrap back to the first objects through idx % 5 in AddStar, so
            // xoffset starts again at 0 to put them in the same places. With an anchor width W,
            // star i sits at about (i % 5) * (W + starInterval).
            if (i == maxStarObjs)
            {
                xoffset = 0;
            }
            AddStar(_stars <= 0, xoffset, i);
            if (guiAach != null)
            {
                xoffset += (int)( guiAach.Width + starInterval); 
            }
            else
            {
                xoffset += 20;
            }      
        }

        // Hides objects left over from a larger earlier count. Above five stars nothing is hidden,
        // since at most five objects ever exist.
        for (int i = _stars; i < _starsList.Count; ++i)
        {
            _starsList[i].SetActive(false);
        }

        // Above five, the first (count - 5) stars use the gold sprite, so 7 stars show two gold
        // and three normal.
        if (_stars > maxStarObjs)
        {
            int goldStars = _stars - maxStarObjs;
            for (int i = 0; i < maxStarObjs; ++i)       //5个是最多显示的
            {
                GameObject star = _starsList[i];
                UISprite sprStar = star.GetComponentInChildren<UISprite>();
                if (i < goldStars)      //满级的是金色， 5个为一组 
                {
                    sprStar.spriteName = starGood;
                }
                else
                {
                    sprStar.spriteName = starNormal;
                }
            }
        }
        else
        {
            for (int i = 0; i < _stars; ++i)
            {
                GameObject star = _starsList[i];
                UISprite sprStar = star.GetComponentInChildren<UISprite>();
                sprStar.spriteName = starNormal;
            }
        }
    }

    void AddStar(bool empty, int xoffset, int idx)
    {
        GameObject star = null;
        int starIdx = idx;
        if ((idx + 1) > maxStarObjs)
        {
            starIdx = idx % maxStarObjs;
        }
        if (starIdx < _starsList.Count)
        {
            star = _starsList[starIdx];
        }
        else
        {
            star = Instantiate(starTemplate) as GameObject;
            _starsList.Add(star);
        }
        // Each star is moved under content, and the x offset is then set on both its anchor and
        // its local position.
        Utils.AddChildAndReset(content, star.gameObject);
        var anch = star.GetComponent<GUIAnchor>();
        if (anch != null)
        {
            anch.Position = new Vector2(xoffset, 0);
        }
        var pos = this.starTemplate.transform.localPosition;
        star.transform.localPosition = new Vector3(xoffset, 0.0f, 0.0f);
        star.SetActive(true);
    }

    /// <summary>
    /// PlayStarAnim   Play the star animation on the star at startIdx
    /// </summary>
    private void PlayStarAnim(int startIdx)
    {
        // Does nothing for an index that has no star object.
        if (startIdx < _starsList.Count && _starsList.Count > 0)
        {
            GameObject star1 = _starsList[startIdx];
            Animator anim1 = star1.GetComponent<Animator>();
            if (anim1 != null)
            {
                // The animator is enabled and the object is turned off and on so the animation
                // starts over.
                anim1.enabled = true;
                star1.SetActive(false);
                star1.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Disables the animator so the star stays still until OnAddStar plays it again.
    /// </summary>
    void ResetStar(GameObject star)
    {
        Animator anim1 = star.GetComponent<Animator>();
        if (anim1 != null)
        {
            anim1.enabled = false;
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < _starsList.Count; ++i)
        {
            ResetStar(_starsList[i]);
        }
    }

    void OnDestroy()
    {
        _starsList.Clear();
    }

}
