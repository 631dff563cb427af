/*
 * Runs a word-search quiz on a 7 by 7 grid of letter cells. Awake turns each grid child into a
 * Carditem wired to the shared SelectCard. Each time the object is enabled, it reads nine
 * comma-separated fields from the Android activity and sets up three rounds. Each round hides one
 * word in a straight line and fills the other cells with shuffled filler letters. The player's
 * selection is checked in order, and the result is handed to GameManager.toFinish.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;
public class DaiTi : MonoBehaviour {
    public string[] harry;
	public string[] timu;
	private string[] desc;
	public Text dihao;
	public Text tTime;
	public Text title;
	public Text descLabel;
	public Transform nextImage;
	public Transform nextQueding;
	/// <summary>
	/// Marks the cells holding the current word with 1 and filler cells with 0.
	/// </summary>
	public int[,] tianchong;
	public SelectCard mSelectCard;

	protected Transform mPanel;
	/// <summary>
	/// Grid coordinates of the word's letters in reading order. checkConfirm compares the selection
	/// against these.
	/// </summary>
	protected Vector2[] answers;
	protected bool isResult;
	protected int round;
	protected bool isShowDesc;
	
	protected float mRunTime;
	
	[DllImport("__Internal", EntryPoint="getAskContent")]
    		public static extern string getAskContent();

    	void Awake ()
	{
		tianchong=new int[7,7];
		answers=new Vector2[7];
		desc=new string[3];
		mPanel=transform.FindChild("Panel");
		for(int i=0;i<7;i++){
		for(int j=0;j<7;j++){
			// Grid children must be named by row then column, from "00" to "66". Each one also
			// gets a BoxCollider.
			Transform tra=mPanel.FindChild(i+""+j);
			if(tra.GetComponent<Button>()){
				tra.GetComponent<Button>().enabled=false;
			}
			Carditem mCarditem=tra.gameObject.AddComponent<Carditem>();
			tra.gameObject.AddComponent<BoxCollider>();
			mCarditem.mCard=mSelectCard;
			mCarditem.x=i;
			mCarditem.y=j;
		}
	
	}
	}
	
	void OnEnable(){
		round=0;
		mRunTime=60;
		string daiti="";

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); 
		
		daiti= jo.Call<string>("getAskContent");
		
		Debug.Log("getAskContent str :"+daiti);
		// The fields come in groups of three per round: word, filler letters, description. So
		// round 1 is fields 3, 4 and 5.
		string[] strs=daiti.Split(',');
		timu[0]=strs[0];
		timu[1]=strs[3];
		timu[2]=strs[6];
		harry[0]=strs[1];
		harry[1]=strs[4];
		harry[2]=strs[7];
		desc[0]=strs[2];
		desc[1]=strs[5];
		desc[2]=strs[8];
		
		refreshContent();
	}
	
	private void refreshContent(){
		Debug.Log("refreshContent:"+round);
		isShowDesc=false;
		nextQueding.gameObject.SetActive(false);
		nextImage.gameObject.SetActive(true);
		transform.FindChild("Paneldesc").gameObject.SetActive(false);
		transform.FindChild("Panel").gameObject.SetActive(true);
		dihao.text="当前为第"+(round+1)+"题";
		title.text="";
		initArray();
		// The filler string needs at least 49 minus the word length characters, because each
		// non-word cell takes the next one.
		string[] chars=new string[harry[round].Length];
		for (int i = 0; i < harry[round].Length; i++ )
        		{
            			chars[i] = harry[round].Substring(i,1);
        		}
		for (int i = 0; i < harry[round].Length; i++)
        		{
            			string temp = chars[i];
            			int index = Random.Range(0,harry[round].Length);
            			chars[i] = chars[index];
            			chars[index] = temp;
        		}
		// direction 0 runs the word down the rows of column lie, 1 runs it along
		// row lie.
		int direction=Random.Range(0,2);
		// The upper bound is exclusive, so a 4-letter word starts at 0 to 2 and always fits inside
		// the 7 cells.
		int hang=Random.Range(0,7-timu[round].Length);
		int lie=Random.Range(0,7-timu[round].Length);
		for(int i=hang;i<hang+timu[round].Length;i++){
			if(direction==0){
				tianchong[i,lie]=1;
				answers[i-hang]=new Vector2(i,lie);
				setLabel(i+""+lie,timu[round].Substring(i-hang,1));
			}else{
				tianchong[lie,i]=1;
				answers[i-hang]=new Vector2(lie,i);
				setLabel(lie+""+i,timu[round].Substring(i-hang,1));
			}
		}
		int next=0;
		for(int i=0;i<7;i++){
		for(int j=0;j<7;j++){
			if(tianchong[i,j]==0){
				// Filler letters go into the unmarked cells in row-major order.
				setLabel(i+""+j,chars[next++]);
			}
		}
		}
		
		string str="";
		for(int i=0;i<timu[round].Length;i++){
			Vector2 vt=answers[i];
			str=str+vt.x+","+vt.y+"|";
		}
		Debug.Log("答题坐标:"+str);
		
		descLabel.text=desc[round];
	}
	
	private void setLabel(string name,string str){
		Transform tra=mPanel.FindChild(name);
		
		tra.GetComponent<Carditem>().setCard(str);
		
		Text t=tra.FindChild("Text").GetComponent<Text>();
		t.text=str;
	}
	
	public void checkConfirm(){
		bool va=true;
		if(mSelectCard.selectlen!=timu[round].Length){
			va=false;
			
		}else{
			// The order matters as well as the set. For a 3-letter word placed down column 2 from
			// row 1, the selection must be (1,2), (2,2), (3,2) in that order.
			for(int i=0;i<mSelectCard.selectlen;i++){
				Carditem mCarditem=mSelectCard.selectCard[i];
				Vector2 vt=answers[i];
				if(mCarditem.x!=vt.x||mCarditem.y!=vt.y){
					va=false;
				}
			}
		}
		
		if(va){
			// round is advanced here, so the description shown next uses the new index. onConfirm
			// treats round 3 as all three words solved.
			round++;
			transform.FindChild("Paneldesc").gameObject.SetActive(true);
			transform.FindChild("Panel").gameObject.SetActive(false);
			nextQueding.gameObject.SetActive(true);
			nextImage.gameObject.SetActive(false);
			isShowDesc=true;
		}
		// A wrong answer only records the result. The grid stays up for another try.
		isResult=va;
	}
	
	public void  onConfirm(){
		if(isShowDesc){
			if(isResult){
				if(round==3){
					toFinish(true);
				}else{
					refreshContent();
				}
			}else{
				toFinish(false);
			}
		}else{
			// Confirming before a correct answer shows the description as a failure. The next
			// confirm then ends the quiz through toFinish(false).
			isResult=false;
			isShowDesc=true;
			transform.FindChild("Paneldesc").gameObject.SetActive(true);
			transform.FindChild("Panel").gameObject.SetActive(false);
			nextQueding.gameObject.SetActive(true);
			nextImage.gameObject.SetActive(false);
		}
	}
	
	public void toFinish(bool va){
		mSelectCard.reset();
		if(va){
			transform.FindChild("Paneldesc").gameObject.SetActive(true);
			transform.FindChild("Panel").gameObject.SetActive(false);
		}
		GameManager.instance.toFinish(va);
		Debug.Log("toFinish:"+(va?"全部正确":"回答错误"));
	}
	
	private void initArray(){
		for(int i=0;i<7;i++){
			// Must run before each round, or the previous word's marks would keep those cells out
			// of the filler pass.
			answers[i]=Vector2.zero;
			for(int j=0;j<7;j++){
				tianchong[i,j]=0;
			}
		}
	}
	// Update is called once per frame
	void Update () {
	}
}
