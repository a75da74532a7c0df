using UnityEngine;

//How long is a piece on the road

[System.Serializable]
public class piece1 : MonoBehaviour {
	public int road = 0;
	public int roadLimit;
	public int roadEnd;
	
    public int fieldLimit;
    public bool nearHome = false;
    public int[] homeFields;
    public int[] skipFields;
    public int sField;
    public int cField;
    public int baseField;

    public PieceMode pMode = PieceMode.@base;

    public AnimationCurve moveCurve;

    public bool moving = false;
    public float counter = 0.0f;
    public Vector3 startPos;

    public UnityScript.Lang.Array moveList;
    public int cmove = 0;

    public game gameScript;
    public CPU cpuScript;

    public int toEatP;
    public int toEatF;

    public UnityScript.Lang.Array FL;

    //Here we just initiate the game and cpu scripts
    public void Start () {
        gameScript = GameObject.Find("game").GetComponent<game>();
        cpuScript = GameObject.Find("CPU").GetComponent<CPU>();
    }

    //The main functions will be used here
    public void Update () {
    	//If a piece near home is in the game we'll check the fields up to its field limit. If none of them is free, we'll mark it as pack mode.
        if(nearHome && pMode == PieceMode.ingame){
            int lmt;
    		int fc = 0;
            lmt = (fieldLimit) - (cField);

            if(lmt>0){
                for(int i=1;i<=(lmt);i++){
                    if(game.f[(cField+i)]==0){
                        fc++;
                    }
                }
            }
            if(fc==0){
                pMode = PieceMode.pack;
            }
        }

        // Set after the check above, so a piece reaching roadLimit is first tested for pack on the
        // next frame.
        if(road >= roadLimit){
            nearHome = true;
        }

        if(moving){
            MovePiece(toEatP,toEatF);
        }
    }

    //The player input will be manage here
    //Since there is no way to select the pieces we'll manage that by finding what piece user want to select. 
    //Then we'll pass it into the Click() function to manage the actions.
    public void OnMouseUp () {
        if(game.gameMode == (int)Mode.select && game.winner == 0){
        	string p = this.gameObject.tag;
            if(p == "P1"){
                if(game.turn == 1 && gameScript.players[1] == (int)Player.human){
                    Click(game.turn);
                }
            }else if(p == "P2"){
                if(game.turn == 2 && gameScript.players[2] == (int)Player.human){
                    Click(game.turn);
                }
            }else if(p == "P3"){
                if(game.turn == 3 && gameScript.players[3] == (int)Player.human){
                    Click(game.turn);
                }
            }else if(p == "P4"){
                if(game.turn == 4 && gameScript.players[4] == (int)Player.human){
                    Click(game.turn);
                }
            }
        }
    }

    //Here we just check all the possible actions when user clicks a chess piece
    //Targetting field
    //Check if its opening a new piece
    //Check for opponenet piece
    public void Click(int p){
    	int tf;
    	bool check;
    	if(pMode == PieceMode.ingame){
            if(nearHome == false){
                tf = GetTargetField(cField,game.diceNo);

                if(game.f[tf] != p){
                    CreateMoveList();
                    MakeMoveList();
                    road += game.diceNo;
                }

            }else{
                // Near home the move counts fields directly, with no skipping, and must not pass
                // fieldLimit.
                tf = cField + game.diceNo;

                if(tf > fieldLimit){
                    if(game.diceNo == 6){
                        // On an overshoot, if another piece can move, return and stay in select
                        // mode for another choice. Otherwise a 6 still grants one more throw and
                        // any other roll passes the turn.
                        check = CheckForMove();
                        if(check){
                            return;
                        }else{
                            moving = false;
                            game.gameMode = (int)Mode.dice;
                            cpuScript.isThrow = false;
                            cpuScript.isSelect = false;
                            game.throwNo = 1;
                        }

                    }else{
                        check = CheckForMove();
                        if(check){
                            return;
                        }else{
                            ChangePlayer();
                        }
                    }
                }else{
                    if(game.f[tf] != p){
                        CreateMoveList();
                        MakeMoveList();
                    }
                }
            }
        }

        // Leaving base needs a 6 and a start field not held by this seat. Each seat's start field
        // is found by tag 1, 15, 29 or 43.
        if( game.diceNo == 6 && pMode == PieceMode.@base && game.f[sField] != game.turn){
            int turn = game.turn;
            Vector3 start = Vector3.zero;
            if(turn == 1){
                start = GameObject.FindWithTag("1").transform.position;
            }else if(turn == 2){
                start = GameObject.FindWithTag("15").transform.position;
            }else if(turn == 3){
                start = GameObject.FindWithTag("29").transform.position;
            }else if(turn == 4){
                start = GameObject.FindWithTag("43").transform.position;
            }
            transform.position = start;
            pMode = PieceMode.ingame;
            cField = sField;

            // An opponent on the start field is sent to its base before the field is claimed.
            if(game.f[sField] != 0 && game.f[sField] != game.turn){
                toEatP = game.f[sField];
                toEatF = sField;
                EatPiece(toEatP,toEatF);
            }
            game.f[sField] = game.turn;
            // Entering always uses a 6, so the same seat throws again.
            ChangePlayMode();
        }
    }

    //It skips the house fields while counting the available moves
    public int GetTargetField(int a, int b){
        int tf = 0;
        bool check;
        bool stop = false;

        for(int i=1;i<=(b);i++){
            tf = a+i;

            check = CheckField(tf);
            if(check == true){
                tf +=4;
                stop = true;
            }else if(check == false){
                if(stop){
                    tf +=4;
                }
            }
            
            if(tf > 56){
                tf -= 56;
            }

        }
        return tf;
    }

    //Here we're changing the CPU mode since its not line up enough with game mode to get all the answers of "What if?" correctly
    public void ChangePlayMode () {
        cpuScript.isThrow = false;
        cpuScript.isSelect = false;
        game.gameMode = (int)Mode.dice;
        game.throwNo = 1;
    }

    //When the user click into a piece here makes all the fields fall into an array. 
    //That way the game will move the piece from one field to another.
    public void MakeMoveList(){
        moveList = new UnityScript.Lang.Array();
        // Only empty fields become waypoints, so occupied fields on the way are passed without a
        // stop. This runs before game.f is updated below, so an empty target is already included.
        for(int i=0;i<FL.length;i++){
            if(game.f[(int)FL[i]] == 0){
                Vector3 mp = GameObject.FindWithTag(FL[i].ToString()).transform.position;
                moveList.Add(mp);
            }
        }

        int tf;
        tf = (int)FL[FL.length-1];
        // An opponent on the target becomes the final waypoint and is recorded in toEatP and
        // toEatF; it is sent home only when the animation ends in MovePiece.
        if(game.f[tf] != 0 && game.f[tf] != game.turn){
            toEatP = game.f[tf];
            toEatF = tf;
            Vector3 mp2 = GameObject.FindWithTag(tf.ToString()).transform.position;
            moveList.Add(mp2);
        }
        startPos = transform.position;

        // Board occupancy changes before the animation starts. Mode.move keeps dice and selection
        // idle until ChangeMode runs.
        game.f[cField] = 0;
        game.f[tf] = game.turn;
        cField = tf;

        game.gameMode = (int)Mode.move;

        moving = true;
    }

    /// <summary>
    /// Builds FL with the same step rule as GetTargetField but keeps every intermediate field. Its
    /// last entry must equal GetTargetField(cField, game.diceNo), because MakeMoveList treats it as
    /// the target.
    /// </summary>
    public void CreateMoveList(){
        bool check;
        int tf;
        bool s = false;
        FL = new UnityScript.Lang.Array();
        for(int i=1;i<=(game.diceNo);i++){
            tf = cField+i;
            
            check = CheckField(tf);
            if(check == true){
                tf +=4;
                s = true;
            }else if(check == false){
                if(s){
                    tf +=4;
                }
            }

            if(tf > 56){
                tf -= 56;
            }
            FL.Add(tf);
        }
    }
    //Check fields for skipping, these fields are home fields for us.
    public bool CheckField(int a){
        int i;
        for( i=0;i<skipFields.Length;i++){
            if(a == skipFields[i]){
                return true;
            }
        }
        return false;

    }

    public bool CanIMove(int dc, int p){
        int tf;
        if(pMode == PieceMode.ingame){
            if(nearHome == false){
                tf = GetTargetField(cField,game.diceNo);
                if(game.f[tf] != p){
                    return true;
                }
                return false;
            }else{
                tf = cField + dc;
                if(tf <= fieldLimit){
                    if(game.f[tf] != p){
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }else if(pMode == PieceMode.@base){
            if(dc == 6){
                if(game.f[sField] != p){
                    return true;
                }

            }
            return false;
        }else if(pMode == PieceMode.pack){
            return false;
        }
        return false;
    }

    //Moving functions, stretching function and Function for eating of opponenet pieces.
    public void MovePiece(int ep, int ef){
        float moveHeight;

        // counter rises by 5 per second, so each hop takes about 0.2 s; moveCurve sets the
        // absolute height along the way.
        if(counter < 1.0f){
            counter += 5 * Time.deltaTime;
            moveHeight = moveCurve.Evaluate(counter);
            Vector3 newPos = Vector3.Lerp(startPos, (Vector3)moveList[cmove], counter);
            newPos.y = moveHeight;
            transform.position = newPos;
        }else{
            counter = 0;
            gameScript.MoveSound();
            if(cmove < moveList.length-1){
                cmove++;
                startPos = transform.position;
            }else{
                cmove = 0;

                // Captures and the turn change happen only after the last waypoint is reached.
                if(toEatP>0 || toEatF>0){
                    EatPiece(ep,ef);
                }
                ChangeMode();
            }
        }
    }
    /// <summary>
    /// a is the victim's seat 1..4 and b the field. Only the first matching piece returns to the
    /// slot named by its baseField. game.f[b] is left alone; the caller writes the mover's number
    /// there.
    /// </summary>
    public void EatPiece(int a, int b){
        string tag = null;
        
        if(a == 1){
            tag = "P1";
        }else if(a == 2){
            tag = "P2";
        }else if(a == 3){
            tag = "P3";
        }else if(a == 4){
            tag = "P4";
        }

        GameObject[] objs = null;
        
        objs = GameObject.FindGameObjectsWithTag(tag);

        foreach(GameObject ua in objs){
            int nf = ua.GetComponent<piece1>().cField;
            if(nf == (b)){
                ua.GetComponent<piece1>().cField = 0;
                ua.GetComponent<piece1>().road = 0;
                ua.GetComponent<piece1>().nearHome = false;
                ua.GetComponent<piece1>().pMode = PieceMode.@base;

                int bf = ua.GetComponent<piece1>().baseField;
                string bs = null;
                Vector3 po;

                if(a == 1){
                    bs = gameScript.p1base[bf];
                }else if(a == 2){
                    bs = gameScript.p2base[bf];
                }else if(a == 3){
                    bs = gameScript.p3base[bf];
                }else if(a == 4){
                    bs = gameScript.p4base[bf];
                }

                po = GameObject.Find(bs).transform.position;
                ua.transform.position = po;
                toEatP = 0;
                toEatF = 0;
                break;
            }
            
        }

    }

    //Here we'll manage if we should increase dice throw count or just change player
    public void ChangeMode(){
        moving = false;
        if((game.diceNo) == 6){
            moving = false;
            game.throwNo = 1;
            game.gameMode = (int)Mode.dice;
            cpuScript.isThrow = false;
            cpuScript.isSelect = false;
        }else{
            ChangePlayer();
        }
    }

    //We're here changing the player as the name said.
    public void ChangePlayer(){
        int np;
        // Tries the following seats with the current one last. Example: from turn 3 it checks 4,
        // 1, 2, 3, so a lone active seat keeps the turn.
        for(int i=1;i<5;i++){
            np = game.turn;
            np += i;
            if(np>4){
                np-=4;
            }
            if(gameScript.players[np] == (int)Player.human || gameScript.players[np] == (int)Player.cpu){
                game.turn = np;
                CheckThrowNo(np);
                break;
            }
        }
        game.gameMode = (int)Mode.dice;
        cpuScript.isThrow = false;
        cpuScript.isSelect = false;
    }
    //Here we're setting the dice throw count by checking piece modes in the new player fields.
    public void CheckThrowNo(int a){
    	int pm = 0;
        string tag = null;
        
        if(a == 1){
            tag = "P1";
        }else if(a == 2){
            tag = "P2";
        }else if(a == 3){
            tag = "P3";
        }else if(a == 4){
            tag = "P4";
        }

        GameObject[] objs = null;
        
        objs = GameObject.FindGameObjectsWithTag(tag);

        foreach(GameObject ua in objs){

            PieceMode m = ua.GetComponent<piece1>().pMode;
            
            if(m == (PieceMode.ingame)){
            	pm++;
            }
        }

        // A seat with no piece in play gets three throws to roll a 6; pack pieces do not count as
        // in play.
        if(pm == 0){
            game.throwNo = 3;
        }else{
            game.throwNo = 1;
        }
    }
    //Here we check if there is a piece we can move on the field. So that way we dont skip the players turn,
    public bool CheckForMove(){
        int np = 0;
        GameObject[] objs = null;
        switch(game.turn){
        case 1:
            objs = GameObject.FindGameObjectsWithTag("P1");
            np=1;
            break;
        case 2:
            objs = GameObject.FindGameObjectsWithTag("P2");
            np=2;
            break;
        case 3:
            objs = GameObject.FindGameObjectsWithTag("P3");
            np=3;
            break;
        case 4:
            objs = GameObject.FindGameObjectsWithTag("P4");
            np=4;
            break;
        default:
            break;
    }
        bool m;

        foreach(GameObject ua in objs){
            m = ua.GetComponent<piece1>().CanIMove(game.diceNo,np);

            if(m){
                return true;
            }
        }

        return false;
    }

    //Here we get the distance there that piece was to go the the home field for CPU to manage the selection mode
    public int GetCPUHouseDist () {
        int d;
        d = roadEnd - road;
        return d;
    }
    //These are the functions for CPU to manage the piece selection mode and what should be done.
    public bool CanCPUEat () {
        int tf;

        if(nearHome == false){
            tf = GetTargetField(cField,game.diceNo);
            if(game.f[tf] != 0 && game.f[tf] != game.turn){
                return true;
            }
        }else{
            tf = cField+game.diceNo;
            if(tf > fieldLimit){
                return false;
            }else if(game.f[tf] != 0 && game.f[tf] != game.turn){
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Same rule as CanIMove for the current turn, without the base and pack branches;
    /// GetPieceScore calls it only for in-game pieces.
    /// </summary>
    public bool CanCPUMove () {
        int tf;

        if(nearHome == false){
            tf = GetTargetField(cField,game.diceNo);
            if(game.f[tf] != game.turn){
                return true;
            }
        }else{
            tf = cField+game.diceNo;
            if(tf > fieldLimit){
                return false;
            }else if(game.f[tf] != game.turn){
                return true;
            }
        }
        return false;
    }
    public bool IsCPUHouse () {
        int tf;
        int i;

        tf = GetTargetField(cField,game.diceNo);
        for(i=0;i<4;i++){
            if(tf == homeFields[i]){
                return true;
            }
        }
        return false;
    }
}
