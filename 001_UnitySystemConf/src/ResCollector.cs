/*
 * A MonoBehaviour that stores itself as the static instance in Awake. isCollecting returns false,
 * and the other members do nothing and return nothing, except OpenCsv, which returns null.
 */
using UnityEngine;
using UnitySystemConf;
using System.Collections.Generic;


public class ResCollector : MonoBehaviour
{
		private static ResCollector s_Instance;


		private Dictionary<eResFolderType, List<string>>	m_dicRes = new Dictionary< eResFolderType, List<string> >();
		private GUIStyle s_guiStyle = new GUIStyle();

		private void Awake()
		{
				s_Instance = this;
		}



		public static bool isCollecting()
		{
				return false;
		}

		public static void addRes( eResFolderType eResType , string strResName )
		{
				
		}

		private void readFromFile()
		{
				
		}

		private static List<string[]> OpenCsv(string filePath)
		{
				return null;
		}

		private void save2File()
		{
				
		}

		private void Update()
		{
				
		}

		private void OnGUI()
		{
				
		}
}
