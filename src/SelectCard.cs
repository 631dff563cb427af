/*
 * Tracks a straight-line selection over a 7×7 grid of Carditem children. startCalc begins with one
 * card. onMove adds a card only if it continues the line one step further. endCalc stops input and
 * logs the joined text. Each added card is tagged, mText shows the text so far and
 * mDaili.checkConfirm runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectCard : MonoBehaviour
{
    public Camera cam;
    public Text mText;
    RectTransform tras;
    [HideInInspector]
    public Carditem[] selectCard;
    [HideInInspector]
    public int selectlen;
    protected int direction;
    const int DIRECTION_PORTRAIT = 1;
    /// <summary>
    /// Never assigned, so it is 0, which keeps it distinct from DIRECTION_PORTRAIT.
    /// </summary>
    int DIRECTION_LANDSCAPE;
    /// <summary>
    /// The step, +1 or -1, along the chosen axis.
    /// </summary>
    int gradation = 0;
    bool isInput;
    public DaiTi mDaili;

    RaycastHit objhit;

    void Start()
    {
        // Seven slots; addItem writes at index selectlen.
        selectCard = new Carditem[7];
        selectlen = 0;
        isInput = false;
        tras = GetComponent<RectTransform>();
        Debug.Log("offsetMin:" + tras.offsetMin.x);
    }

    void OnEnable()
    {
        resetColor();
    }

    /// <summary>
    /// Old entries are left in place; selectlen 0 makes them ignored.
    /// </summary>
    public void reset()
    {
        selectlen = 0;
        isInput = false;
        mText.text = string.Empty;
    }

    /// <summary>
    /// True when a card with the same x and y is among the first selectlen selections.
    /// </summary>
    bool checkHas(Carditem item)
    {
        for (int i = 0; i < selectlen; i++)
        {
            if (selectCard[i].x == item.x && selectCard[i].y == item.y)
            {
                return true;
            }
        }
        return false;
    }

    void addItem(Carditem item)
    {
        selectCard[selectlen] = item;
        selectlen++;
        string card = string.Empty;
        for (int i = 0; i < selectlen; i++)
        {
            // The text is rebuilt from every selected card each time.
            card += selectCard[i].card;
        }
        mText.text = card;
        item.onTag();
        mDaili.checkConfirm();
    }

    public void onMove(Carditem item)
    {
        if (selectlen == 0 || !isInput) return;
        // Until a second card is accepted, each move recomputes the direction from the hovered
        // card. From (2,3), hovering (2,4) gives portrait with step +1 and is accepted. (2,5) then
        // follows, while (3,5) is rejected.
        if (selectlen == 1)
        {
            Carditem preitem = selectCard[0];
            direction =  (preitem.x == item.x ? DIRECTION_PORTRAIT : DIRECTION_LANDSCAPE);
            if (DIRECTION_PORTRAIT == direction)
            {
                gradation = (item.y > preitem.y ? 1 : -1);
            }
            else
            {
                gradation = (item.x > preitem.x ? 1 : -1);
            }
        }

        Carditem pre = selectCard[selectlen - 1];
        bool nextshi = false;
        if (DIRECTION_PORTRAIT == direction)
        {
            nextshi = (pre.x == item.x && pre.y + gradation == item.y);
        }
        else
        {
            nextshi = (pre.y == item.y && pre.x + gradation == item.x);
        }

        if (!nextshi)
        {
            return;
        }
        addItem(item);
    }

    public void resetColor()
    {
        for (int i = 0; i < 7; i++)
        {
            for (int j = 0; j < 7; j++)
            {
                // Children are named by row and column digits, as "34". A missing one leaves t
                // null and throws.
                Transform t =this.transform.FindChild(i + string.Empty  + j);
                Carditem ci = t.GetComponent<Carditem>();
                ci.reset();
            }
        }
    }

    public void startCalc(Carditem item)
    {
        // Clears the tags from the previous selection first.
        resetColor();
        isInput = true;
        selectlen = 0;
        addItem(item);
        // Wiped after addItem wrote it, so a lone first card shows no text.
        mText.text = string.Empty;
    }

    public void endCalc(Carditem item)
    {
        // The item parameter is not used.
        isInput = false;
        if (selectlen == 0)
        {
            return;
        }
        string card = string.Empty;
        for (int i = 0; i < selectlen; i++)
        {
            card += selectCard[i].card;
        }
        Debug.Log("endCalc:" + selectlen + " : " + card);

    }

    public void Update()
    {
    }
}
