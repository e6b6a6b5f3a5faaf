/*
 * Runs one round of the falling-items game. The constructor hooks a per-frame Rendering callback
 * that spawns a random iceCube every 25 frames, moves every item down, and removes items that fall
 * off or land in the dish. The same callback steers and tilts the dish while arrow keys are held.
 * Per-type queues of recently spawned items keep new items at least 60 px apart horizontally from
 * same-type items still near the top. Caught items go to cubeline1; when it raises GameOver, the
 * loop stops, showResult plays, and then this control's GameOver hands the result type to its
 * parent.
 */
namespace PelreDex {
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    
    
    public partial class itemsFall : System.Windows.Controls.UserControl {
        
        /// <summary>一個自定義事件類型
        /// </summary>
        /// <param name="ictype">事件的結果類型</param>
        /// <param name="e">作為該事件參數傳入的參數</param>
        public delegate void ChangedEventHandler(iceCubeType ictype, System.EventArgs e);
        
        /// <summary>當一個事件被觸發時
        /// </summary>
        public event ChangedEventHandler GameOver;
        
        /// <summary>父視窗觸發事件方法
        /// </summary>
        protected virtual void OnChanged(System.EventArgs e, iceCubeType ictype) {
            // The event is raised only when a subscriber exists; MainPage subscribes right after
            // constructing this control.
            if (GameOver != null) {
                GameOver(ictype, e);
            }
        }
        
        /// <summary>
        /// Left edge of the dish in canvas pixels, clamped to -55..790 by the key handling each
        /// frame.
        /// </summary>
        private int dishXPosition = 400;
        
        /// <summary>
        /// Frame counter; an item spawns when it reaches 25, and the counter then resets to 0.
        /// </summary>
        private int AddItemCount = 0;
        
        /// <summary>
        /// Guards PlayGame and StopGame so the Rendering handler is attached at most once and
        /// detached only if attached.
        /// </summary>
        private bool _isPlaying = false;

        /// <summary>
        /// These flags stay set while a key is held, so the dish moves every frame instead of once
        /// per key event.
        /// </summary>
        private bool isKeyLeft = false;

        private bool isKeyRight = false;

        /// <summary>
        /// Each queue holds spawned items of one type that have not yet reached the top band. When
        /// an item of that type first shows up there, Dequeue drops the oldest entry.
        /// </summary>
        private Queue<iceCube> Qbomb = new Queue<iceCube>();

        private Queue<iceCube> Qfan = new Queue<iceCube>();

        private Queue<iceCube> Qsandals = new Queue<iceCube>();

        private Queue<iceCube> Qsunblock = new Queue<iceCube>();

        private Queue<iceCube> Qsunglasses = new Queue<iceCube>();

        private Queue<iceCube> Qxx = new Queue<iceCube>();

        /// <summary>
        /// Dish tilt in degrees, written to dishRotation at the end of each frame.
        /// </summary>
        private double DishDegree = 0;

        public itemsFall() {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(this.itemsFall_Loaded);
            // The loop starts in the constructor, before Loaded, so items begin falling as soon as
            // the control exists.
            PlayGame();

            this.KeyDown += new KeyEventHandler(this.Game_KeyDown);
            this.KeyUp += new KeyEventHandler(this.Game_KeyUp);
            
            this.Focus();
        }
        
        private void itemsFall_Loaded(object sender, RoutedEventArgs e) {
            this.Loaded -= new RoutedEventHandler(this.itemsFall_Loaded);
            // cubeline1 is hooked once the control has loaded, and the handler detaches itself on
            // the first GameOver, so the result sequence runs once.
            this.cubeline1.GameOver += new cubeline.ChangedEventHandler(this.cubeline1_GameOver);
        }

        private void cubeline1_GameOver(iceCubeType ictype, EventArgs e) {
            this.cubeline1.GameOver -= new cubeline.ChangedEventHandler(this.cubeline1_GameOver);
            // Stopping rendering freezes item motion while showResult plays. The type is stored
            // because the storyboard's Completed handler receives no result.
            this.StopGame();
            this.resultIct = ictype;
            this.showResult.Completed += new EventHandler(showResult_Completed);
            this.showResult.Begin();
        }

        private iceCubeType resultIct;

        private void showResult_Completed(object sender, EventArgs e) {
            this.showResult.Completed -= new EventHandler(showResult_Completed);
            // Forwards the stored result to the parent only after the result animation has
            // finished.
            OnChanged(EventArgs.Empty, resultIct);
        }

        /// <summary>開始遊戲
        /// </summary>
        private void PlayGame() {
            if (!this._isPlaying) {
                CompositionTarget.Rendering += new EventHandler(CompositionTarget_Rendering);
                this._isPlaying = true;
            }
        }
        
        /// <summary>停止遊戲
        /// </summary>
        public void StopGame() {
            if (this._isPlaying) {
                // Removing through a new delegate instance works because delegates compare equal
                // by target and method.
                CompositionTarget.Rendering -= new EventHandler(CompositionTarget_Rendering); 
                this._isPlaying = false;
            }
        }

        private void Game_KeyUp(object sender, KeyEventArgs e) {
            if (e.Key == Key.Right) {
                this.isKeyRight = false;
            }
            if (e.Key == Key.Left) {
                this.isKeyLeft = false;
            }
        }

        void Game_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Right) {
                this.isKeyRight = true;
            }
            if (e.Key == Key.Left) {
                this.isKeyLeft = true;
            }
        }

        private void addItems() {
            iceCube newItem = new iceCube();
            // If the matching queue already has an item within 60 px horizontally, the new item is
            // dropped and another random item is drawn by recursion. A type not matched by these
            // branches is added without entering any queue.
            if (newItem.info.type == iceCubeType.bomb) {
                if (isCover(Qbomb, newItem)) {
                    newItem = null;
                    addItems();
                    return;
                } else {
                    Qbomb.Enqueue(newItem);
                }
            } else if (newItem.info.type == iceCubeType.fan) {
                if (isCover(Qfan, newItem)) {
                    newItem = null;
                    addItems();
                    return;
                } else {
                    Qfan.Enqueue(newItem);
                }
            } else if (newItem.info.type == iceCubeType.sandals) {
                if (isCover(Qsandals, newItem)) {
                    newItem = null;
                    addItems();
                    return;
                } else {
                    Qsandals.Enqueue(newItem);
                }
            } else if (newItem.info.type == iceCubeType.sunblock) {
                if (isCover(Qsunblock, newItem)) {
                    newItem = null;
                    addItems();
                    return;
                } else {
                    Qsunblock.Enqueue(newItem);
                }
            } else if (newItem.info.type == iceCubeType.sunglasses) {
                if (isCover(Qsunglasses, newItem)) {
                    newItem = null;
                    addItems();
                    return;
                } else {
                    Qsunglasses.Enqueue(newItem);
                }
            } else if (newItem.info.type == iceCubeType.xx) {
                if (isCover(Qxx, newItem)) {
                    newItem = null;
                    addItems();
                    return;
                } else {
                    Qxx.Enqueue(newItem);
                }
            }
            // Only items that passed the spacing test reach the canvas.
            this.cvsFall.Children.Add(newItem);
        }

        private bool isCover(Queue<iceCube> tempQ, iceCube tempIC) {
            foreach (iceCube q in tempQ) {
                // The window is strict on both sides. With a queued item at x=200, a new item at
                // 141..259 counts as covering, while 140 or 260 does not.
                if ((q.info.xPosition + 60 > tempIC.info.xPosition) && (q.info.xPosition - 60 < tempIC.info.xPosition)) {
                    return true;
                }
            }
            return false;
        }

        //這邊是dish的移動
        private void CompositionTarget_Rendering(object sender, EventArgs e) {
            // One item spawns every 25 rendered frames; at the 90 fps cap set in App, that is at
            // most 3.6 items per second.
            this.AddItemCount++;
            if (this.AddItemCount % 25 == 0) {
                addItems();
                this.AddItemCount = 0;
            }

            // Indexes are collected and removed after the loop because the Children collection
            // cannot be changed while it is being enumerated.
            List<Int32> removeList_index = new List<Int32>(); //用來記錄要移除項目的裡陣列
            // i counts every child, not only iceCubes, so the saved indexes match positions in
            // cvsFall.Children.
            int i = 0;

            foreach (UIElement row in cvsFall.Children) {
                if (row is iceCube) {
                    iceCube row_ic = row as iceCube;
                    // yPosition grows by 3 each frame and the drawn top is yPosition/speed, so a
                    // larger speed value falls slower. With speed 1.5, the item moves 2 px per
                    // frame.
                    row_ic.info.yPosition += 3;
                    double dy = row_ic.info.yPosition / row_ic.info.speed;

                    Canvas.SetTop(row_ic, dy);

                    #region headle states of icecube
                    // Below 500 px the item has left the play area and is removed.
                    if (dy > 500) {
                        removeList_index.Add(i);
                    } else if (dy > 0 && dy < 10) {
                        if (row_ic.info.isAdding) {
                            if (row_ic.info.type == iceCubeType.bomb) {
                                Qbomb.Dequeue();
                            } else if (row_ic.info.type == iceCubeType.fan) {
                                Qfan.Dequeue();
                            } else if (row_ic.info.type == iceCubeType.sandals) {
                                Qsandals.Dequeue();
                            } else if (row_ic.info.type == iceCubeType.sunblock) {
                                Qsunblock.Dequeue();
                            } else if (row_ic.info.type == iceCubeType.sunglasses) {
                                Qsunglasses.Dequeue();
                            } else if (row_ic.info.type == iceCubeType.xx) {
                                Qxx.Dequeue();
                            }
                            row_ic.info.isAdding = false;
                        }
                    } else if (dy > 303 && dy < 325) {
                        // An item in the 303..325 band is caught only when its x is strictly
                        // inside the dish span. With the dish at 400, x must lie strictly between
                        // 400 and 505.
                        if (row_ic.info.xPosition > this.dishXPosition && row_ic.info.xPosition < this.dishXPosition + 105) {
                            removeList_index.Add(i);
                            cubeline1.addItem(row_ic);
                            // Bombs trigger one light animation; other items trigger another and
                            // refresh the shown count from cubeline1.itemCount.
                            if (row_ic.info.type != iceCubeType.bomb) {
                                this.ctrlDish.ani_light21.play.Begin();
                                this.ctrlDish.txt_currentQty1.txtCount.Text = cubeline1.itemCount.ToString();
                                this.ctrlDish.txt_currentQty1.showQty.Begin();
                            } else {
                                this.ctrlDish.ani_light1.play.Begin();
                            }
                        }
                    } else if (dy > 325) {
                        if (row_ic.Opacity > 0) {
                            row_ic.Opacity -= 0.01;
                        }
                    }
                    #endregion
                }
                i++;
            }
            // Removing from the highest index down keeps the remaining saved indexes valid.
            removeList_index.Reverse();
            foreach (int j in removeList_index) {
                cvsFall.Children.RemoveAt(j);
            }

            #region headle states of key to move dish

            // Left moves the dish 5 px per frame down to -55 and tilts it 2 degrees per frame.
            // Once the tilt is at -20 or below, it is set to -22.
            if (this.isKeyLeft) {
                if (this.dishXPosition > -55) {
                    this.dishXPosition -= 5;
                } else {
                    this.dishXPosition = -55;
                }

                if (DishDegree > -20) {
                    DishDegree -= 2;
                } else {
                    DishDegree = -22;
                }
            }
            if (this.isKeyRight) {
                // Right mirrors Left, with the dish stopping at 790 and the tilt at 22.
                if (this.dishXPosition < 790) {
                    this.dishXPosition += 5;
                } else {
                    this.dishXPosition = 790;
                }

                if (DishDegree < 20) {
                    DishDegree += 2;
                } else {
                    DishDegree = 22;
                }
            }
            //回復水平
            if (((!isKeyLeft) && (!isKeyRight)) || (isKeyLeft & isKeyRight)) {
                if (DishDegree > 0) {
                    DishDegree -= 0.5;
                } else if (DishDegree < 0) {
                    DishDegree += 0.5;
                }
            }
            this.ctrlDish.dishRotation.Rotation = DishDegree;
            Canvas.SetLeft(this.ctrlDish, this.dishXPosition);
            #endregion
        }

    }
}
