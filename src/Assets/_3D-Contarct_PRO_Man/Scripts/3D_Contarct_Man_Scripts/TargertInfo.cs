/*
 * Fills a static table of exercise descriptions, in English and Russian, when Start runs, so that
 * other code can show them by slot index.
 */
using System;
using UnityEngine;

[Serializable]
public class TargertInfo : MonoBehaviour
{
    /// <summary>
    /// A static table of 50 slots shared by every instance; Start fills slots 0 to 9 and 20 to 29
    /// and leaves the rest null, and all slots stay null until some instance has run Start.
    /// </summary>
    public static string[] buttonInfo = new string[50];

    public virtual void Start()
    {
        // Slots 0 to 8 hold the English task text for each exercise: how many hits, the goal, and
        // the fire type, Semi or Auto; each "\n" starts a new line in the shown text.
        buttonInfo[0] = " Hit every target 10 times. You have to get \n maximum hitpoints. Fire type: Semi ";
        buttonInfo[1] = " Hit every target 1 time. You have to get \n maximum hitpoints. Fire type: Semi ";
        buttonInfo[2] = " Hit every target for any time. You have to get \n maximum hitpoints.Fire type: Semi ";
        buttonInfo[3] = " Hit every target 1 time. You have to do \n it as fast as possible. Fire type: Semi ";
        buttonInfo[4] = " Hit every target 7 times. You have to get \n maximum hitpoints.Fire type: Semi ";
        buttonInfo[5] = " Hit every target. You have to hit \n maximum targets. Fire type: Semi ";
        buttonInfo[6] = " Hit every target 5 time. You have to hit \n maximum targets Fire type: Semi ";
        buttonInfo[7] = " Hit every target 5 time. You have to do \n it as fast as possible. Fire type: Auto ";
        buttonInfo[8] = " Hit every target for any time.\n You have to do it as fast as possible.\n Fire type: Semi ";
        // Slot 9 holds the longer English story briefing for the zombie survival mode, built by
        // joining lines that each end in "\n".
        buttonInfo[9] = " In the February of 2013 a secret military \n" +
            " laboratory has been destroyed by a fragments \n" +
            " of the meteorite. \n" +
            " The experimental machine has been broken  \n" +
            " and it caused changes in the time and space. \n" +
            " During a disaster, all laboratory staff and security \n" +
            " units disappeared. \n" +
            " A few years later, missing people began to return. \n" +
            " \n" +
            " You are in the anomalous zone near the laboratory,\n" +
            " which was destroyed by the meteorite. \n" +
            " Time in the area is limited. You may extend the time \n" +
            " by exploding blue barrels with a special substance. \n" +
            " Survive in the area for the maximum time. \n" +
            " Kill as much zombies as possible. ";
        // Slots 20 to 28 hold Russian versions of slots 0 to 8 in the same order, so the Russian
        // text for slot i is at i + 20.
        buttonInfo[20] = " Пoразитe каждую цель 10 раз. Получите\n лучший   результат. Тип огня:Одиночный ";
        buttonInfo[21] = " Пoразитe каждую цель 1 раз. Получите\n лучший  результат. Тип огня:Одиночный ";
        buttonInfo[22] = " Пoразитe каждую цель  Получите лучший \n результат. Тип огня: Одиночный ";
        buttonInfo[23] = " Пoразитe каждую цель 1 раз . Сделайте это\n за минимальное  время. Тип огня:Одиночный ";
        buttonInfo[24] = " Пoразитe каждую цель 7 раз. Получите \n лучший результат. Тип огня:Одиночный ";
        buttonInfo[25] = " Пoразитe каждую цель . Поразите все\n  цели на площадке.Тип огня:Одиночный  ";
        buttonInfo[26] = " Пoразитe каждую цель 5 раз .Поразите все\n цели на площадке. Тип огня:Одиночный ";
        buttonInfo[27] = " Пoразитe каждую цель 5 раз .Сделайте это\n за минимальное время. Тип огня:Автоматический  ";
        buttonInfo[28] = " Пoразитe каждую цель  . Сделайте это\n за минимальное время. Тип огня:Одиночный ";
        // Slot 29 holds the Russian version of the slot 9 briefing, following the same offset of
        // 20.
        buttonInfo[29] = " В феврале 2013 года  осколки метеорита,\n" +
                " разрушили секретную военную лабораторию.\n" +
                " Поврежденная, экспериментальная установка, \n" +
                " вызвала  изменение свойств пространства и\n" +
                " времени.\n" +
                " Во время катастрофы, весь персонал лаборатории и \n" +
                " спасательные подразделения исчезли.\n" +
                " Через несколько лет,  пропавшие люди начали\n" +
                " возвращаться.\n" +
                " \n" +
                " Вы находитесь в аномальной зоне, \n" +
                " рядом, с разрушенной метеоритом, лабораторией.\n" +
                " Время нахождения в зоне ограничено.\n" +
                " Продлить время , можно взрывая синие бочки,\n" +
                " со специальным веществом.\n" +
                " Продержитесь в зоне максимальное время.\n" +
                " Уничтожьте, как можно больше,\n" +
                " нападающих на вас зомби.";
    }

    /// <summary>
    /// The table is filled once in Start, and Update leaves it unchanged.
    /// </summary>
    public virtual void Update()
    {
    }
}
