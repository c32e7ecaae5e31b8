// Reader page script: the C# side calls bridge.fromClient.call(module, method, args) (ReaderToJsBridge);
// the page calls C# through bridge.toClient(name, args...), which loads "bridge:name?<JSON array>"
// (ReaderActivity.HandleLink). Words are the chapter's "bravitor-word" spans, in location order.
(function () {
	var queue = [], busy = false, positionTimer = null, selectionTimer = null, selecting = false;
	function words() { return document.querySelectorAll('.bravitor-word'); }
	function flush() {
		if (busy || !queue.length) { return; }
		busy = true;
		window.location.href = queue.shift();
		setTimeout(function () { busy = false; flush(); }, 50);
	}
	function toClient(name) {
		var args = Array.prototype.slice.call(arguments, 1).map(function (a) { return a === null || a === undefined ? '' : String(a); });
		queue.push('bridge:' + name + '?' + encodeURIComponent(JSON.stringify(args)));
		flush();
	}
	function scrollToElement(element, offset) {
		if (element) { window.scrollTo(0, element.getBoundingClientRect().top + window.pageYOffset + (Number(offset) || 0)); }
	}
	function location(id) { return parseInt(id.substr(32, 5), 16); }
	function reportPosition() {
		var all = words();
		for (var i = 0; i < all.length; i++) {
			if (all[i].getBoundingClientRect().bottom > 0) {
				var mark = all[i].closest ? all[i].closest('[data-annotation-id]') : null;
				toClient('notifyPositionChanged', i, all[i].id, mark ? mark.getAttribute('data-annotation-id') : '');
				return;
			}
		}
	}
	function unmark(id) {
		var marked = document.querySelectorAll('[data-annotation-id="' + id + '"]');
		for (var i = 0; i < marked.length; i++) {
			marked[i].className = 'bravitor-word';
			marked[i].removeAttribute('data-annotation-id');
		}
	}
	var modules = {
		bookContent: {
			applyAnnotationSettings: function (own, classmates, teacher) {
				document.body.classList.toggle('hide-own', String(own) !== 'true');
				document.body.classList.toggle('hide-class', String(classmates) !== 'true');
				document.body.classList.toggle('hide-teacher', String(teacher) !== 'true');
			},
			applySettings: function (fontSize, fontFamily, color) {
				document.body.style.fontSize = (80 + 20 * Number(fontSize)) + '%';
				document.body.style.fontFamily = fontFamily;
				document.body.style.backgroundColor = color;
			},
			attentionRemove: function () {
				var marked = document.querySelectorAll('.attention');
				for (var i = 0; i < marked.length; i++) { marked[i].classList.remove('attention'); }
			},
			attentionToByPositions: function (positions) {
				var all = words();
				positions.forEach(function (p) { if (all[p]) { all[p].classList.add('attention'); } });
			},
			// An anchor is an element id, or (for a search hit) the position of a word in the chapter.
			handleInBookLink: function (anchor) {
				var id = anchor.replace(/^#/, '');
				scrollToElement(document.getElementById(id) || (/^\d+$/.test(id) ? words()[Number(id)] : null), 0);
			},
			scrollTo: function (position, offset) { scrollToElement(words()[Number(position)], offset); },
			scrollToElementByBravitorId: function (id, offset) { scrollToElement(document.getElementById(id), offset); }
		},
		annotations: {
			addAnnotationsFromList: function (list) {
				var all = words();
				list.forEach(function (a) {
					unmark(a.Id);
					for (var i = location(a.StartId); i <= location(a.EndId) && i < all.length; i++) {
						all[i].className = 'bravitor-word annotation ' + a.AuthorTypeClassName;
						all[i].setAttribute('data-annotation-id', a.Id);
						all[i].setAttribute('data-author-type', a.AuthorType);
					}
				});
			},
			deleteAnnotationFromDom: function (id) { unmark(id); },
			getSelectedText: function () {
				var selection = window.getSelection();
				if (!selection.rangeCount) { return; }
				var range = selection.getRangeAt(0), inRange = [], all = words();
				for (var i = 0; i < all.length; i++) { if (range.intersectsNode(all[i])) { inRange.push(all[i]); } }
				if (inRange.length) { toClient('notifySelectedText', inRange[0].id, inRange[inRange.length - 1].id, selection.toString()); }
			},
			removeSelection: function () { window.getSelection().removeAllRanges(); }
		}
	};
	window.bridge = {
		toClient: toClient,
		fromClient: { call: function (module, method, args) { return modules[module][method].apply(null, args); } }
	};
	document.addEventListener('click', function (e) {
		var target = e.target, link = target.closest ? target.closest('a') : null, href = link ? link.getAttribute('href') || '' : '';
		if (target.tagName === 'IMG') {
			toClient('bookImageClicked', target.getAttribute('src'));
		} else if (target.getAttribute('data-annotation-id')) {
			toClient('annotationClicked', target.getAttribute('data-annotation-id'), target.getAttribute('data-author-type'));
		} else if (link && link.getAttribute('data-chapter')) {
			toClient('navigateToChapter', link.getAttribute('data-chapter'), href.indexOf('#') >= 0 ? href.substr(href.indexOf('#')) : '');
		} else if (/^(https?|mailto):/i.test(href)) {
			toClient('openExternalUrl', href);
		} else if (href.charAt(0) === '#') {
			modules.bookContent.handleInBookLink(href);
		} else {
			return;
		}
		e.preventDefault();
	});
	// A selection: began, ended once it rests (its box "left;top;right;bottom" in whole CSS pixels), canceled.
	document.addEventListener('selectionchange', function () {
		var selection = window.getSelection();
		clearTimeout(selectionTimer);
		if (selection.isCollapsed || !selection.rangeCount) {
			if (selecting) { selecting = false; toClient('selectionCanceled'); }
			return;
		}
		if (!selecting) { selecting = true; toClient('selectionBegan'); }
		selectionTimer = setTimeout(function () {
			var box = selection.getRangeAt(0).getBoundingClientRect();
			toClient('selectionEnded', [box.left, box.top, box.right, box.bottom].map(Math.round).join(';'));
		}, 500);
	});
	window.addEventListener('scroll', function () {
		clearTimeout(positionTimer);
		positionTimer = setTimeout(reportPosition, 500);
	});
	toClient('notifyJavaScriptBridgeInitialized');
})();
