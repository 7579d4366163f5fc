/*
 * Defines a two-state selection enum: None (0) and Selected (1).
 */
using System.Security.Policy;
using UnityEngine;

public enum SelectionType { None, Selected }//语音选择优先级
