/*
 * Marks the background object for mediation and dispatches ON_DESTROY on its injected dispatcher
 * when Unity destroys it.
 */
using UnityEngine;
using strange.extensions.dispatcher.api;
using strange.extensions.dispatcher.eventdispatcher.api;
using strange.extensions.mediation.impl;

public class BackGroundView : View
{
  //
  // Constructor
  //
  public BackGroundView() : base()
  {
  }

  //
  // Property
  //
  [Inject]
  public IEventDispatcher dispatcher { get; set; }
  
  void OnDestroy() {
    dispatcher.Dispatch(GamesEvent.GameEvents.ON_DESTROY);
  }
}
