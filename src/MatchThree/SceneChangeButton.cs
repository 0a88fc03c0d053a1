/*
 * Turns a button click into a screen-change request published on the uFrame event stream. The
 * target comes from the ToScreen field: Back publishes a back command, and every other handled
 * value publishes a RequestMainMenuScreenCommand carrying the view model type of the screen to
 * show.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uFrame.Kernel;
namespace MatchThree
{
	public class SceneChangeButton : uFrameComponent
  {
    public SubScreenState ToScreen;
    Button thisButton;

    protected override IEnumerator Start()
    {
      // Requires a Button on the same GameObject.
      thisButton = GetComponent<Button>();
      thisButton.onClick.AddListener(() =>
      {
        RequestScreen(ToScreen);
      });
      return base.Start();

    }

    protected void RequestScreen(SubScreenState state)
    {
      // Values without a case publish nothing.
      switch (state)
      {
        case SubScreenState.Back:
          Publish(new BackScreenCommand());
          break;

        case SubScreenState.Home:
          {
            var command = new RequestMainMenuScreenCommand();
            command.ScreenType = typeof(MenuScreenViewModel);
            Publish(command);
          }
          break;

        case SubScreenState.Category:
          {
            var command = new RequestMainMenuScreenCommand();
            command.ScreenType = typeof(CategorySelectScreenViewModel);
            Publish(command);
          }
          break;

        case SubScreenState.Level:

        // Only the standard level system has a level-select screen; any other system returns to
        // the main menu instead.
        if (LevelManagerService.Instance.CurrentLevelSystem == LevelManagerService.Instance.StandardLevelSystem)
        {
            var command = new RequestMainMenuScreenCommand();
            command.ScreenType = typeof(LevelSelectScreenViewModel);
            Publish(command);
        }
        else
        {
            var command = new RequestMainMenuScreenCommand();
            command.ScreenType = typeof(MenuScreenViewModel);
            Publish(command);
        }

          break;

        case SubScreenState.Play:
          {
            var command = new RequestMainMenuScreenCommand();
            command.ScreenType = typeof(PlayScreenViewModel);
            Publish(command);
          }
          break;


        case SubScreenState.Setting:
          {
            var command = new RequestMainMenuScreenCommand();
            command.ScreenType = typeof(SettingScreenViewModel);
            Publish(command);
          }
          break;

        case SubScreenState.Instruction:
          {
            var command = new RequestMainMenuScreenCommand();
            command.ScreenType = typeof(InstructionScreenViewModel);
            Publish(command);
          }
          break;
        case SubScreenState.LeaderBoard:
          {
            var command = new RequestMainMenuScreenCommand();
            command.ScreenType = typeof(LeaderBoardScreenViewModel);
            Publish(command);
          }
          break;
      }
    }
  }
}
