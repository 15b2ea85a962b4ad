/*
 * PureMVC facade kept as a single instance under GameFacade.POP_FACADE that registers a PopControl
 * mediator.
 */
using game.facade;
using game.model.proxy;
using game.view;
using PureMVC.Interfaces;
using PureMVC.Patterns;


using UnityEngine;

public class POPFacade : Facade
{
    
    private POPFacade() : base(GameFacade.POP_FACADE) { }

    /// <summary>
    /// m_instanceMap is keyed by facade name, so the first call creates the facade and later calls
    /// return the stored one.
    /// </summary>
    public static POPFacade GetInstance()
    {
        if (!m_instanceMap.ContainsKey(GameFacade.POP_FACADE))
        {
            m_instanceMap[GameFacade.POP_FACADE] = new POPFacade();
        }
        return (POPFacade)m_instanceMap[GameFacade.POP_FACADE];
    }

    protected override void InitializeController()
    {
        base.InitializeController();
        // InitializeView runs before RegisterMediator, so the view exists when PopControl is
        // registered.
        base.InitializeView();
        RegisterMediator(new PopControl());
    }
}
