/*
 * A single letter cell in the word grid that relays pointer down, enter and up to a shared
 * SelectCard. SelectCard can then track a drag selection across cells. x and y hold the cell's row
 * and column, and the letter is kept in card and shown in the child "Text".
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Carditem : MonoBehaviour,IPointerDownHandler,IPointerEnterHandler,IPointerUpHandler {
	public SelectCard mCard;
	public int x,y;
	public string card;
    // Use this for initialization
    void Start () {

	}

	public void reset(){
		// Every method here expects a child object named "Text" that has a UI Text component.
		Text t=this.transform.FindChild("Text").GetComponent<Text>();
		t.color=new Color(0,0,0);
	}

	public void onTag(){
		Text t=this.transform.FindChild("Text").GetComponent<Text>();
		t.color=new Color(200,0,0);
	}

	public void setCard(string str){
		card=str;
		Text t=this.transform.FindChild("Text").GetComponent<Text>();
		t.text=str;
	}

	public string getCard(){
		return card;
	}

	public void OnPointerEnter (PointerEventData eventData)
	{
		mCard.onMove(this);
	}
	
	public void OnPointerDown (PointerEventData eventData)
	{
		mCard.startCalc(this);
	}
	
	public void OnPointerUp (PointerEventData eventData)
	{
		mCard.endCalc(this);
	}

	// Update is called once per frame
	void Update () {
	}
}
