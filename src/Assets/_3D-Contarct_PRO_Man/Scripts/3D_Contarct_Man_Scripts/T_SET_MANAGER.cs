/*
 * Decides when the targets in setElement pop up, with one state machine per level chosen by
 * targetType and stepped each FixedUpdate. The state lives in the static actionCounter, so other
 * scripts can push it; for example, MovingTargetZone sets it to 10 on a hit. actionDelley is the
 * timer in seconds since the last reset, and a target is raised by setting its Target component's
 * actionCounter to 2. Several levels also time the run into timeLeft while the unmasked
 * LevelManager.caseVal stays positive. Once caseVal drops to zero or below, they turn that time
 * into a bonus and pay it into the masked score one point per step.
 */
using System;
using UnityEngine;

[Serializable]
public class T_SET_MANAGER : MonoBehaviour
{
    /// <summary>
    /// Targets to raise; each element needs a Target component, and random picks draw from the
    /// whole array.
    /// </summary>
    public GameObject[] setElement;
    /// <summary>
    /// Selects the level branch that FixedUpdate runs; any value other than 3 or 5 to 12 only lets
    /// time accumulate.
    /// </summary>
    public int targetType;
    /// <summary>
    /// Static state shared by every instance and by other scripts; what each value means differs
    /// from branch to branch.
    /// </summary>
    public static int actionCounter;
    int setIndex;
    /// <summary>
    /// Static copy of targetType, made in Awake so other scripts can read it.
    /// </summary>
    public static int tarT;
    /// <summary>
    /// Public mirror of setIndex, refreshed at the start of each step.
    /// </summary>
    public int contrIndex;
    /// <summary>
    /// Seconds added up since the running branch last reset it.
    /// </summary>
    float actionDelley;
    /// <summary>
    /// Seconds since startTime, updated only while timing is active.
    /// </summary>
    public static float timeLeft;
    float timePoint;
    /// <summary>
    /// Time bonus points graded in levels 5 and 7.
    /// </summary>
    public static int timeItog;
    /// <summary>
    /// In levels 3, 7 and 8 a value of 1 means timing runs; after grading in levels 5 and 7, it
    /// holds the bonus points still to be paid.
    /// </summary>
    int counter;
    float startTime;

    public T_SET_MANAGER()
    {
        // A one-slot default array, used until the scene assigns the real set.
        this.setElement = new GameObject[1];
        this.setIndex = 1;
    }

    public virtual void Awake()
    {
        // Static fields keep their values across scene loads, so Awake clears them for the new
        // level.
        tarT = targetType;
        timeLeft = 0;
        startTime = 0;
        timeItog = 0;
        actionCounter = 0;
    }

    public virtual void Start()
    {
        // Cleared again in Start, which runs after the Awake calls of the scene.
        actionCounter = 0;
        timeLeft = 0;
    }

    public virtual void FixedUpdate()
    {
        this.contrIndex = this.setIndex;
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this adds up seconds; at
        // 0.02 s per step, 2.5 s takes 125 steps.
        this.actionDelley += Time.deltaTime;

        //level_1
        if (targetType == 3) //Новая логика - level_1
        {
            // After 2.5 s with caseCount positive, state 0 moves to 2 and the run timer starts.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 2.5f)
                    if (actionCounter == 0)
                    {
                        actionCounter = 2;
                        counter = 1;
                        timeLeft = 0;
                        startTime = Time.time;
                    }
            // The clock is followed only while counter is 1 and the unmasked caseVal is positive.
            if (counter == 1)
                if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                    timeLeft = Time.time - startTime;
            // Every 7 s in state 2 a random target is raised, and the same index can come up twice
            // in a row.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 7)
                    if (actionCounter == 2)
                    {
                        setIndex = UnityEngine.Random.Range(0, this.setElement.Length);
                        this.setElement[setIndex].GetComponent<Target>().actionCounter = 2;
                        actionDelley = 0; 
                    }
            // When caseCount is 0 while caseVal is still positive, the level pauses: state 1,
            // timing off, delay reset.
            if (LevelManager.caseCount == 0)
                if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                {
                    actionDelley = 0;                
                    actionCounter = 1;
                    counter = 0;
                }
            // After 2.5 s with caseCount positive again, state 2 resumes; startTime is kept, so
            // the paused time counts in timeLeft.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 2.5f)
                    if (actionCounter == 1)
                        if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                    {
                        actionCounter = 2;
                        counter = 1;
                    }
        }
        //level_1

        //level_4
        if (targetType == 5) //Новая логика - level_4
        {
            // The timer starts at 2.5 s, and at 3 s every target is raised at once, ending in
            // state 10.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 2.5f)
                    if (actionCounter == 0)
                    {
                        actionCounter = 1;
                        timeLeft = 0;
                        startTime = Time.time;
                    }
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 3)
                    if (actionCounter == 1)
                    {
                        for (var i = 0; i < this.setElement.Length; i++) //Расставляем элементы в одну линию
                        {
                            this.setElement[i].GetComponent<Target>().actionCounter = 2;
                            if (i == this.setElement.Length - 1)
                            {
                                actionCounter = 10;
                                counter = 0;
                            }
                        }
                    }
            // In state 10, timeLeft follows the clock while caseVal is positive.
            if (actionCounter == 10)
                if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                    timeLeft = Time.time - startTime;
            if ((actionCounter > 0) && (actionCounter < 11))//Подсчет бонуса за время - level_4
                if ((LevelManager.caseVal ^ LevelManager.scoreKey2) <= 0)
                {
                    // The rounded time is graded against the size of the set; with 5 targets, over
                    // 20 s gives 0, over 15 gives 10, over 10 gives 15, and anything else gives
                    // 20, so 12.4 s pays 15.
                    timeItog = Mathf.RoundToInt(timeLeft);
                    var setLength = this.setElement.Length;
                    if (timeItog > (setLength * 4))
                        timeItog = 0;
                    else if (timeItog > (setLength * 3))
                        timeItog = 10;
                    else if (timeItog > (setLength * 2))
                        timeItog = 15;
                    else
                        timeItog = 20;
                    Debug.Log(timeItog);
                    counter = timeItog;
                    actionCounter = 11;
                    }
            // State 11 pays the bonus one point per fixed step into the masked score until counter
            // reaches 0.
            if ((actionCounter == 11) && ((LevelManager.caseVal ^ LevelManager.scoreKey2) <= 0) && (counter > 0))
            {
                counter -= 1;
                LevelManager.scoreVal = ((LevelManager.scoreVal ^ LevelManager.scoreKey1) + 1) ^ LevelManager.scoreKey1;
            }
        }
        //level_4

        //level_h6
        if (targetType == 6) //Новая логика h-6
        {
            // Targets are raised in groups of five, and the level starts only once caseCount is at
            // least 5.
            if (LevelManager.caseCount >= 5)
                if (this.actionDelley > 2.5f)
                    if (actionCounter == 0)
                            actionCounter = 1;
            if (LevelManager.caseCount >= 0)
                if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                    if (this.actionDelley > 8)
                        if (actionCounter == 1)
                        {
                            // Picks the start of a whole group: with 15 targets, Range(0, 3) * 5
                            // gives 0, 5 or 10, and elements after the last full group are never
                            // picked; setElement must hold at least five.
                            setIndex = UnityEngine.Random.Range(0, this.setElement.Length / 5) * 5;
                            actionCounter = 2;
                            LevelManager.reloadFlag = 0;
                        }
            // Raises the five targets of the chosen group, then moves to state 3 with the delay
            // cleared.
            if (actionCounter == 2)
            {
                for (var i = setIndex; i < setIndex + 5; i++)
                {
                    this.setElement[i].GetComponent<Target>().actionCounter = 2;
                    if (i == setIndex + 4)
                    {
                        actionCounter = 3;
                        actionDelley = 0;
                    }
                }
            }
            // After 8 s, state 1 resumes with the delay at 2.5, so the next group comes 5.5 s
            // later, when the delay passes 8 again.
            if (actionCounter == 3)
                if (this.actionDelley > 8)
                    if (LevelManager.caseCount >= 0)
                    {
                        actionCounter = 1;
                        actionDelley = 2.5f;
                    }
                    else
                        if ((LevelManager.caseVal ^ LevelManager.scoreKey2) >= 0)
                            LevelManager.reloadFlag = 1;
        }
        //level_h6

        //level_h7
        if (targetType == 7) //Новая логика - level_h7     - для пистолета
        {
            // After 2 s the first random target is raised at once, fireTip is set to 2, and timing
            // starts.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 2)
                    if (actionCounter == 0)
                    {
                        LevelManager.fireTip = 2;
                        setIndex = UnityEngine.Random.Range(0, this.setElement.Length);
                        this.setElement[setIndex].GetComponent<Target>().actionCounter = 2;
                        actionCounter = 2;
                        counter = 1;
                        timeLeft = 0;
                        startTime = Time.time;
                    }
            if (counter == 1)
                if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                    timeLeft = Time.time - startTime;
            // Once the delay passes 3 s, state 10 raises the next random target and then waits in
            // state 3.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 3)
                    if (actionCounter == 10) //Отсчитавыается задержка
                    {
                        setIndex = UnityEngine.Random.Range(0, this.setElement.Length);
                        this.setElement[setIndex].GetComponent<Target>().actionCounter = 2;
                        actionCounter = 3;
                    }
            if (actionCounter == 4)//Обработка случая выстрела в НЕ нужную цель
            {
                // With the delay set to 2, a new target is raised just over 1 s later, once the
                // delay passes 3.
                actionCounter = 10;
                actionDelley = 2;
            }
            if (LevelManager.caseCount == 0)//Выстрелы вне зоны пребывания цели
                if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                {
                    // Clearing counter pauses timing; the next check sets counter back to 1 once
                    // the delay passes 2.5 s, half a second later.
                    actionDelley = 2;               
                    counter = 0;
                }
            if (LevelManager.caseCount > 0)//Если цель в зоне поражения при задержке
                if (this.actionDelley > 2.5f)
                    if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                        counter = 1;
            // Only states 3 to 10 are graded, so no bonus is computed while still in state 2; for
            // example, 180 s is above 150 and pays 50.
            if ((actionCounter > 2) && (actionCounter <= 10)) //Подсчет времени
                if ((LevelManager.caseVal ^ LevelManager.scoreKey2) <= 0)
                {
                    timeItog = Mathf.RoundToInt(timeLeft);
                    if (timeItog > 250)
                        timeItog = 0;
                    else if (timeItog > 200)
                        timeItog = 25;
                    else if (timeItog > 150)
                        timeItog = 50;
                    else
                        timeItog = 75;
                    counter = timeItog;
                    actionCounter = 11;
                }
            // The bonus is paid one point per fixed step, the same way as in level 5.
            if ((actionCounter == 11) && ((LevelManager.caseVal ^ LevelManager.scoreKey2) <= 0) && (counter > 0))
            {
                counter -= 1;
                LevelManager.scoreVal = ((LevelManager.scoreVal ^ LevelManager.scoreKey1) + 1) ^ LevelManager.scoreKey1;
            }//Прибавляем бонус
        }
        //level_h7

        //level_h3
        if (targetType == 8) //Новые правила h3
        {
            // Follows the level 3 rules, but a random target is raised every 8 s instead of 7.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 2.5f)
                    if (actionCounter == 0)
                    {
                        actionCounter = 2;
                        counter = 1;
                        timeLeft = 0;
                        startTime = Time.time;
                    }
            if (counter == 1)
                if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                    timeLeft = Time.time - startTime;
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 8)
                    if (actionCounter == 2)
                    {
                        setIndex = UnityEngine.Random.Range(0, this.setElement.Length);
                        this.setElement[setIndex].GetComponent<Target>().actionCounter = 2;
                        actionDelley = 0;
                    }
            if (LevelManager.caseCount == 0)
                if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                {
                    actionDelley = 0;
                    actionCounter = 1;
                    counter = 0;
                }
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 2.5f)
                    if (actionCounter == 1)
                        if ((LevelManager.caseVal ^ LevelManager.scoreKey2) > 0)
                        {
                            actionCounter = 2;
                            counter = 1;
                        }
        }//level_h3

        //level_h10
        if (targetType == 9)//Прибавление бонуса за истребление - level_h10
        {
            // Element 0 is raised again every 5 s while caseCount is positive, and caseCount 0
            // holds the delay at zero; this branch never moves out of state 0 itself.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 5)
                    if (actionCounter == 0)
                    {
                        this.setElement[0].GetComponent<Target>().actionCounter = 2;
                        actionDelley = 0;
                    }
            if (LevelManager.caseCount == 0)
                actionDelley = 0;
        }
        //level_h10

        //level_1-ламп
        if (targetType == 10)//Правила отображения целей level_1-ламп
        {
            // Alternates between two targets: element 0 at 5 s, element 1 at 10 s, then the cycle
            // starts over; caseCount 0 restarts the cycle at once.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 5)
                    if (actionCounter == 0)
                    {
                        this.setElement[0].GetComponent<Target>().actionCounter = 2;
                        actionCounter = 1;
                    }
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 10)
                    if (actionCounter == 1)
                    {
                        this.setElement[1].GetComponent<Target>().actionCounter = 2;
                        actionDelley = 0;
                        actionCounter = 0;
                    }
            if (LevelManager.caseCount == 0)
            {
                actionCounter = 0;
                actionDelley = 0;
            }
        }
        //level_1-лампы

        //level_h8
        if (targetType == 11)//Правила отображения целей level_h8
        {
            // A random target is raised after 2.5 s, then another every 20 s.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 2.5f)
                    if (actionCounter == 0)
                    {
                        setIndex = UnityEngine.Random.Range(0, this.setElement.Length);
                        this.setElement[setIndex].GetComponent<Target>().actionCounter = 2;
                        actionDelley = 0;
                        actionCounter = 1;
                    }
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 20)
                    if (actionCounter == 1)
                    {
                        setIndex = UnityEngine.Random.Range(0, this.setElement.Length);
                        this.setElement[setIndex].GetComponent<Target>().actionCounter = 2;
                        actionDelley = 0;
                        actionCounter = 1;
                    }
            // State 10, for example from a MovingTargetZone hit, sets the delay to 24, which is
            // above 20, so the next step raises a new target.
            if (actionCounter == 10)
            {
                actionDelley = 24;
                actionCounter = 1;
            }
        }
        //level_h8

        //level_h9
        if (targetType == 12)
        {
            // Same rules as level 11, with a 50 s interval.
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 2.5f)
                    if (actionCounter == 0)
                    {
                        setIndex = UnityEngine.Random.Range(0, this.setElement.Length);
                        this.setElement[setIndex].GetComponent<Target>().actionCounter = 2;
                        actionDelley = 0;
                        actionCounter = 1;
                    }
            if (LevelManager.caseCount > 0)
                if (this.actionDelley > 50)
                    if (actionCounter == 1)
                    {
                        setIndex = UnityEngine.Random.Range(0, this.setElement.Length);
                        this.setElement[setIndex].GetComponent<Target>().actionCounter = 2;
                        actionDelley = 0;
                        actionCounter = 1;
                    }
            if (actionCounter == 10)
            {
                // The delay becomes exactly 50, and the strict test passes once the next step adds
                // its delta, so a new target rises at that step.
                actionDelley = 50;
                actionCounter = 1;
            }
        }
        //level_h9

    }
}
