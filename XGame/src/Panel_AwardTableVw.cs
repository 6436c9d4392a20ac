/*
 * Base for the award table panel; on Awake it finds the child named "CloseBtn" and keeps its
 * Button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_AwardTableVw : XUIController
{
    
    
    /// <summary>
    /// CloseBtn 自动引用
    /// </summary>
    protected Button CloseBtn;



    protected override void Awake()
    {
        base.Awake();

        CloseBtn = XTransform.FindInChild(transform, "CloseBtn").GetComponent<Button>();
    }
}
