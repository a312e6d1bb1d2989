/*
 * Holds a list of level values and returns question text for a count and language through
 * GetJsonValue.
 */
using UnityEngine;
using System.Collections.Generic;

public class QuestionList : MonoBehaviour {
		static QuestionList  instance;
		public List<int>myLevel = new List<int>();

		static internal QuestionList Instance{

			get{

				if(instance!=null){

					return instance;

				}

				instance = FindObjectOfType(typeof(QuestionList))as QuestionList;

				if(instance!=null){

					return instance;

				}

				GameObject container = new GameObject("QuestionList");

				instance=container.AddComponent<QuestionList>();

				return instance;
			}
		}		

		/// <summary>
		/// An index past the end returns the last entry; with five entries, levelNumber 7 gives
		/// myLevel[4].
		/// </summary>
		internal int GetLevelNumber(int levelNumber){
		if (myLevel.Count - 1 < levelNumber) {
			return myLevel [myLevel.Count - 1];
		} else {

			return myLevel[levelNumber];
		}
		}

	internal string GetQuest(int Count, string  myLanguage) {
			return GetJsonValue.Instance.GetJsonAnswer(Count,myLanguage);
	}




}
